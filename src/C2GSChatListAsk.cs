/// <summary>
/// Request with message id 601 carrying one int, type, in slot 0, so type 2 is sent as [601,[2]].
/// </summary>
public class C2GSChatListAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 601;
		public int msgId { get{ return _msgId;}}
        public C2GSChatListAsk(int type)
        {
			this.type = type;
		}

        public C2GSChatListAsk()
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
		/// Setting it through getFieldList builds the array first if needed, then replaces the
		/// "int" tag with the value.
		/// </summary>
		public int type { 
			get { 
				return (int)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
