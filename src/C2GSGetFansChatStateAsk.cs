/// <summary>
/// Request with message id 610 and no fields; EncodeRemoteMessage produces [610,[]].
/// </summary>
public class C2GSGetFansChatStateAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 610;
		public int msgId { get{ return _msgId;}}
        public C2GSGetFansChatStateAsk()
        {
		}

		public void InitializeStruct()
		{
            // An empty array, so the encode and decode loops never run.
            fieldList = new object[0];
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

	}
