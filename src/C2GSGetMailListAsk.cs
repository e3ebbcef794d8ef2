/// <summary>
/// Request with message id 501 without fields, sent as [501,[]].
/// </summary>
public class C2GSGetMailListAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 501;
		public int msgId { get{ return _msgId;}}
        public C2GSGetMailListAsk()
        {
		}

		public void InitializeStruct()
		{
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

		/// <summary>
		/// Returns null; with no list fields the decoder never asks for an element struct.
		/// </summary>
		public IRemoteStruct CreateListValueST (int propIdx)
		{
		
			return null;
		}

	}
