/// <summary>
/// A reply body with no wire fields: getFieldList lazily yields an empty array, and
/// CreateListValueST returns null for every index.
/// </summary>
public class GS2CAttachmentItemBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CAttachmentItemBack(){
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
		switch(propIdx){
		}
		return null;
	}

}
