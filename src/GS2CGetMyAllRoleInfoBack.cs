/// <summary>
/// Wraps a single StWholeRole in slot 0 of an object array created on the first getFieldList
/// access, where the slot starts as a fresh StWholeRole. There are no list slots, so
/// CreateListValueST returns null.
/// </summary>
public class GS2CGetMyAllRoleInfoBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetMyAllRoleInfoBack(StWholeRole myRole){ 
		this.myRole=myRole;
	}

	public GS2CGetMyAllRoleInfoBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new StWholeRole();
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

	public StWholeRole myRole{
		set{ getFieldList[0]=value;}
		get{ return (StWholeRole)fieldList[0];}
	}

}
