/// <summary>
/// Wraps one int flag in slot 0 of an object array that is created on first access. Until isRefuse
/// is set, the slot holds the string "int". CreateListValueST always returns null because there are
/// no list slots.
/// </summary>
public class GS2CGetFansChatStateBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetFansChatStateBack(int isRefuse){ 
		this.isRefuse=isRefuse;
	}

	public GS2CGetFansChatStateBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]="int";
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
		}
		return null;
	}

	public int isRefuse{
		set{ getFieldList[0]=value;}
		get{ return (int)fieldList[0];}
	}

}
