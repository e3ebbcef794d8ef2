	
/// <summary>
/// Request with message id 401 holding one long, roleId, in slot 0; roleId 9 is encoded as
/// [401,[9]].
/// </summary>
public class C2GSGetDuanWeiHIstoryAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 401;
		public int msgId { get{ return _msgId;}}
        public C2GSGetDuanWeiHIstoryAsk(long roleId)
        {
			this.roleId = roleId;
		}

        public C2GSGetDuanWeiHIstoryAsk()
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
		/// Assigning goes through getFieldList, so the array is created before the "long" tag in
		/// slot 0 is replaced.
		/// </summary>
		public long roleId { 
			get { 
				return (long)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
