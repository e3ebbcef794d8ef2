/// <summary>
/// Request with message id 102 carrying one string, nickName, in slot 0, so it is sent as
/// [102,[nickName]].
/// </summary>
public class C2GSChangeNameAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 102;
		public int msgId { get{ return _msgId;}}
        public C2GSChangeNameAsk(string nickName)
        {
			this.nickName = nickName;
		}

        public C2GSChangeNameAsk()
        {
		}

		public void InitializeStruct()
		{
            fieldList = new object[1];
			fieldList[0] = "string";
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
		/// Assignment creates the array through getFieldList when needed, then puts the value where
		/// the "string" tag was.
		/// </summary>
		public string nickName { 
			get { 
				return (string)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
