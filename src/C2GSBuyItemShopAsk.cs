/// <summary>
/// Item shop buy request: the itemShop row id and the quantity, two int wire fields.
/// </summary>
public class C2GSBuyItemShopAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		/// <summary>
		/// msgId returns this constant for every instance.
		/// </summary>
		private const int _msgId = 2004;
		public int msgId { get{ return _msgId;}}
        /// <summary>
        /// The setters go through getFieldList, which creates the two slots first.
        /// </summary>
        public C2GSBuyItemShopAsk(int id, int num)
        {
			this.id = id;
			this.num = num;
		}

        public C2GSBuyItemShopAsk()
        {
		}

		public void InitializeStruct()
		{
            // Slot 0 is id and slot 1 is num. The getters cast these slots to int, so each one
            // needs a value set before it is read.
            fieldList = new object[2];
			fieldList[0] = "int";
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
		
			// There are no list fields, so no index gets an element struct.
			return null;
		}
		public int id { 
			get { 
				return (int)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
		public int num { 
			get { 
				return (int)fieldList [1];
			} 
			set{
				getFieldList [1] = value;
			} 
		}	
	}
