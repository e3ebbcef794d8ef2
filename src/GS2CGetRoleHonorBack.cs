/// <summary>
/// Carries a role id as a long and five int counters in six fixed slots of an object array, each
/// property bound to one index in constructor order. The array is created with type-name
/// placeholders on the first getFieldList call, which the setters make. The getters read the field
/// directly and unbox, so each value must be set before it is read. No slot is a list, so
/// CreateListValueST returns null.
/// </summary>
public class GS2CGetRoleHonorBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetRoleHonorBack(long roleId, int champion, int fifthNum, int playNum, int maxWeed, int wholeWeed){ 
		this.roleId=roleId;
		this.champion=champion;
		this.fifthNum=fifthNum;
		this.playNum=playNum;
		this.maxWeed=maxWeed;
		this.wholeWeed=wholeWeed;
	}

	public GS2CGetRoleHonorBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[6] ;
		this.fieldList[0]="long";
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

	public long roleId{
		set{ getFieldList[0]=value;}
		get{ return (long)fieldList[0];}
	}

	public int champion{
		set{ getFieldList[1]=value;}
		get{ return (int)fieldList[1];}
	}

	public int fifthNum{
		set{ getFieldList[2]=value;}
		get{ return (int)fieldList[2];}
	}

	public int playNum{
		set{ getFieldList[3]=value;}
		get{ return (int)fieldList[3];}
	}

	public int maxWeed{
		set{ getFieldList[4]=value;}
		get{ return (int)fieldList[4];}
	}

	public int wholeWeed{
		set{ getFieldList[5]=value;}
		get{ return (int)fieldList[5];}
	}

}
