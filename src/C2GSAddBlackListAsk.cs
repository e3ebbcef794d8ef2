/// <summary>
/// Request with message id 605 that carries one long, roleId, in slot 0 of fieldList; JsonProtocol
/// sends roleId 5 as [605,[5]].
/// </summary>
public class C2GSAddBlackListAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 605;
		public int msgId { get{ return _msgId;}}
        public C2GSAddBlackListAsk(long roleId)
        {
			this.roleId = roleId;
		}

        public C2GSAddBlackListAsk()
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
		/// Setting goes through getFieldList, so the first assignment builds the array and replaces
		/// the "long" tag with the value.
		/// </summary>
		public long roleId { 
			get { 
				return (long)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
