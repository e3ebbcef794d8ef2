/// <summary>
/// Wraps one StMailInfo in slot 0 of an object array that is created on first access. The slot
/// starts as a new, blank StMailInfo, so mailInfo can be read after initialization without being
/// set.
/// </summary>
public class GS2CGetMailInfoBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetMailInfoBack(StMailInfo mailInfo){ 
		this.mailInfo=mailInfo;
	}

	public GS2CGetMailInfoBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new StMailInfo();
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

	public StMailInfo mailInfo{
		set{ getFieldList[0]=value;}
		get{ return (StMailInfo)fieldList[0];}
	}

}
