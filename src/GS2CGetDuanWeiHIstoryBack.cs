/*
 * Carries a role id and a list of StDuanWeiHistory entries in two slots of an object array that is
 * created on first access. Slot 0 starts as the type-name string "long", and slot 1 starts as an
 * empty list.
 */
using System.Collections.Generic;

public class GS2CGetDuanWeiHIstoryBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetDuanWeiHIstoryBack(long roleId, List<StDuanWeiHistory> DuanWeiHistories){ 
		this.roleId=roleId;
		this.DuanWeiHistories=DuanWeiHistories;
	}

	public GS2CGetDuanWeiHIstoryBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[2] ;
		this.fieldList[0]="long";
		this.fieldList[1]=new List<StDuanWeiHistory>();
	}

	public object[] getFieldList {
		get{
			if(null==this.fieldList){
				InitializeStruct();
			}
			return fieldList;
		}
	}

	public IRemoteStruct CreateListValueST(int propIdx){
		switch(propIdx){
			case 1:
				return new StDuanWeiHistory();
		}
		return null;
	}

	public long roleId{
		set{ getFieldList[0]=value;}
		// Unboxing fails while slot 0 still holds the placeholder string, so roleId must be set
		// before it is read.
		get{ return (long)fieldList[0];}
	}

	public List<StDuanWeiHistory> DuanWeiHistories{
		set{ getFieldList[1]=value;}
		get{ return (List<StDuanWeiHistory>)fieldList[1];}
	}

}
