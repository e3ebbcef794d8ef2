/// <summary>
/// Request with message id 301 carrying one int, rankType; rankType 1 is sent as [301,[1]].
/// </summary>
public class C2GSGetRankAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 301;
		public int msgId { get{ return _msgId;}}
        public C2GSGetRankAsk(int rankType)
        {
			this.rankType = rankType;
		}

        public C2GSGetRankAsk()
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
		/// The setter goes through getFieldList, creating the array on first use and replacing the
		/// "int" tag with the value.
		/// </summary>
		public int rankType { 
			get { 
				return (int)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
