/// <summary>
/// Request with message id 402 carrying one long, mmId, in slot 0, encoded as [402,[mmId]].
/// </summary>
public class C2GSGetRoleDataAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 402;
		public int msgId { get{ return _msgId;}}
        public C2GSGetRoleDataAsk(long mmId)
        {
			this.mmId = mmId;
		}

        public C2GSGetRoleDataAsk()
        {
		}

		public void InitializeStruct()
		{
            fieldList = new object[1];
			fieldList[0] = "long";
			}

		public object[] getFieldList
		{
			get
			{
                if (fieldList == null)
                {
					this.InitializeStruct();
				}
				return fieldList;
			}
		}

		public IRemoteStruct CreateListValueST (int propIdx)
		{
		
			return null;
		}
		/// <summary>
		/// Assignment uses getFieldList, so the array is built if needed and the "long" tag is
		/// overwritten by the value.
		/// </summary>
		public long mmId { 
			get { 
				return (long)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
