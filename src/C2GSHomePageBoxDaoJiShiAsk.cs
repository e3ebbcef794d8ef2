/// <summary>
/// Request with message id 802 carrying one int, addressId, in slot 0; addressId 3 is sent as
/// [802,[3]].
/// </summary>
public class C2GSHomePageBoxDaoJiShiAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 802;
		public int msgId { get{ return _msgId;}}
        public C2GSHomePageBoxDaoJiShiAsk(int addressId)
        {
			this.addressId = addressId;
		}

        public C2GSHomePageBoxDaoJiShiAsk()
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
		/// The setter goes through getFieldList so the array is created first, then the "int" tag
		/// in slot 0 is replaced by the value.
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
