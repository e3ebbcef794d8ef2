/// <summary>
/// Carries a long mmId in slot 0 and a string ip in slot 1 of an object array built on first
/// access. Once the array exists, an unset ip reads back as the text "string", and mmId must be set
/// before it is read.
/// </summary>
public class GS2CLoginBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CLoginBack(long mmId, string ip){ 
		this.mmId=mmId;
		this.ip=ip;
	}

	public GS2CLoginBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[2] ;
		this.fieldList[0]="long";
		this.fieldList[1]="string";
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

	public long mmId{
		set{ getFieldList[0]=value;}
		get{ return (long)fieldList[0];}
	}

	public string ip{
		set{ getFieldList[1]=value;}
		get{ return (string)fieldList[1];}
	}

}
