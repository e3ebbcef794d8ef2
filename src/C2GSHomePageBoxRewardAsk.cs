/// <summary>
/// Request with message id 803 carrying one int, addressId; addressId 3 is encoded as [803,[3]].
/// </summary>
public class C2GSHomePageBoxRewardAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 803;
		public int msgId { get{ return _msgId;}}
        public C2GSHomePageBoxRewardAsk(int addressId)
        {
			this.addressId = addressId;
		}

        public C2GSHomePageBoxRewardAsk()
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
		/// Assigning calls getFieldList, which runs InitializeStruct on a null array, then
		/// overwrites the "int" tag with addressId.
		/// </summary>
		public int addressId { 
			get { 
				return (int)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
