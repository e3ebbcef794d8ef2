/*
 * Request with message id 504 carrying one list of long ids, which EncodeRemoteStruct turns into a
 * nested JSON array; ids 7 and 9 give [504,[[7,9]]].
 */
using System;
using System.Collections.Generic;




public class C2GSDeleteMailAsk : IRemoteSender,IRemoteStruct{

		private object[] fieldList;
		private const int _msgId = 504;
		public int msgId { get{ return _msgId;}}
        public C2GSDeleteMailAsk(List<long> idList)
        {
			this.idList = idList;
		}

        public C2GSDeleteMailAsk()
        {
		}

		public void InitializeStruct()
		{
            fieldList = new object[1];
			// The "Array.long" tag makes DecodeRemoteStruct split on the dot and build a
			// List<long>.
			fieldList[0] = "Array.long";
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
		public List<long> idList { 
			get { 
				return (List<long>)fieldList [0];
			} 
			set{
				getFieldList [0] = value;
			} 
		}	
	}
