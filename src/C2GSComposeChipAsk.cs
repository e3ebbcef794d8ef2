/// <summary>
/// Request with message id 902 carrying one int, chipId, so chipId 4 is encoded as [902,[4]].
/// </summary>
public class C2GSComposeChipAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 902;
		public int msgId { get{ return _msgId;}}
        public C2GSComposeChipAsk(int chipId)
        {
			this.chipId = chipId;
		}

        public C2GSComposeChipAsk()
        {
		}

		public void InitializeStruct()
		{
            fieldList = new object[1];
			fieldList[0] = "int";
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
		/// The setter reaches the array through getFieldList, which calls InitializeStruct on first
		/// use, so the "int" tag is replaced by the id.
		/// </summary>
		public int chipId { 
			get { 
				return (int)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
