/// <summary>
/// Request with message id 2002 carrying one int, SkinId; SkinId 3 is sent as [2002,[3]].
/// </summary>
public class C2GSBuySkinAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 2002;
		public int msgId { get{ return _msgId;}}
        public C2GSBuySkinAsk(int SkinId)
        {
			this.SkinId = SkinId;
		}

        public C2GSBuySkinAsk()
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
		/// The setter goes through getFieldList, which builds the array on first use, so the
		/// constructor's assignment replaces the "int" tag with the id.
		/// </summary>
		public int SkinId { 
			get { 
				return (int)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
