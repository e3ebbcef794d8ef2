/// <summary>
/// Request with message id 6001 and no fields, so JsonProtocol encodes it as the JSON text
/// [6001,[]].
/// </summary>
public class C2GSApplyBattleAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 6001;
		public int msgId { get{ return _msgId;}}
        public C2GSApplyBattleAsk()
        {
		}

		public void InitializeStruct()
		{
            // An empty array means encoding and decoding loop zero times.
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
