/// <summary>
/// Request with message id 600 carrying content in slot 0 and tunnel in slot 1; new
/// C2GSChatAsk("hi", 1) is sent as [600,["hi",1]].
/// </summary>
public class C2GSChatAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 600;
		public int msgId { get{ return _msgId;}}
        public C2GSChatAsk(string content, int tunnel)
        {
			this.content = content;
			this.tunnel = tunnel;
		}

        public C2GSChatAsk()
        {
		}

		public void InitializeStruct()
		{
            // The slot order fixes the order of values on the wire, so content must stay before
            // tunnel.
            fieldList = new object[2];
			fieldList[0] = "string";
			fieldList[1] = "int";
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
		public string content { 
			get { 
				return (string)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
		public int tunnel { 
			get { 
				return (int)fieldList [1];
			} 
			set{
				getFieldList [1] = value;
			} 
		}	
	}
