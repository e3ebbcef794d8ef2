/// <summary>
/// Request with message id 503 carrying one long, id; id 7 is sent as [503,[7]].
/// </summary>
public class C2GSGetAttachmentAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 503;
		public int msgId { get{ return _msgId;}}
        public C2GSGetAttachmentAsk(long id)
        {
			this.id = id;
		}

        public C2GSGetAttachmentAsk()
        {
		}

		public void InitializeStruct()
		{
            fieldList = new object[1];
			fieldList[0] = "long";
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
		/// The setter creates the array through getFieldList if needed and replaces the "long" tag
		/// in slot 0 with the value.
		/// </summary>
		public long id { 
			get { 
				return (long)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
