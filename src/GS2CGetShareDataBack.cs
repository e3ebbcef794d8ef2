/// <summary>
/// Carries a url string and five int amounts in six fixed slots of an object array, each property
/// tied to one index in constructor order. InitializeStruct runs on the first getFieldList call and
/// fills the slots with the type names "string" and "int" as placeholders. The getters read the
/// field directly, so once the array exists an unset url returns the text "string", and an unset
/// int getter fails to unbox.
/// </summary>
public class GS2CGetShareDataBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetShareDataBack(string url, int shareRmb, int clickRmb, int clickRmbLimit, int clickAllRmb, int clickAllRmbLimit){ 
		this.url=url;
		this.shareRmb=shareRmb;
		this.clickRmb=clickRmb;
		this.clickRmbLimit=clickRmbLimit;
		this.clickAllRmb=clickAllRmb;
		this.clickAllRmbLimit=clickAllRmbLimit;
	}

	public GS2CGetShareDataBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[6] ;
		this.fieldList[0]="string";
		this.fieldList[1]="int";
		this.fieldList[2]="int";
		this.fieldList[3]="int";
		this.fieldList[4]="int";
		this.fieldList[5]="int";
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

	public string url{
		set{ getFieldList[0]=value;}
		get{ return (string)fieldList[0];}
	}

	public int shareRmb{
		set{ getFieldList[1]=value;}
		get{ return (int)fieldList[1];}
	}

	public int clickRmb{
		set{ getFieldList[2]=value;}
		get{ return (int)fieldList[2];}
	}

	public int clickRmbLimit{
		set{ getFieldList[3]=value;}
		get{ return (int)fieldList[3];}
	}

	public int clickAllRmb{
		set{ getFieldList[4]=value;}
		get{ return (int)fieldList[4];}
	}

	public int clickAllRmbLimit{
		set{ getFieldList[5]=value;}
		get{ return (int)fieldList[5];}
	}

}
