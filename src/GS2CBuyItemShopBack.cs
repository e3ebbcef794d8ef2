/// <summary>
/// Item shop buy reply; it carries no fields (the new balances come with the role info).
/// </summary>
public class GS2CBuyItemShopBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CBuyItemShopBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[0] ;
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
		return null;
	}
}
