/// <summary>
/// Request with message id 603 carrying one string, content, in slot 0; content "hi" is sent as
/// [603,["hi"]].
/// </summary>
public class C2GSBuyRadioAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 603;
		public int msgId { get{ return _msgId;}}
        public C2GSBuyRadioAsk(string content)
        {
			this.content = content;
		}

        public C2GSBuyRadioAsk()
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
		/// The setter calls getFieldList, so the first assignment creates the array and overwrites
		/// the "string" tag set by InitializeStruct.
		/// </summary>
		public string content { 
			get { 
				return (string)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
