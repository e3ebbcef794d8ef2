/// <summary>
/// Wraps one int server id in slot 0 of an object array created on the first setter or getFieldList
/// call. The slot holds the string "int" until it is set, and there are no list slots.
/// </summary>
public class GS2CGetServerIdBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetServerIdBack(int serverId){ 
		this.serverId=serverId;
	}

	public GS2CGetServerIdBack(){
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

	public int serverId{
		set{ getFieldList[0]=value;}
		get{ return (int)fieldList[0];}
	}

}
