/// <summary>
/// Carries six values about one role in fixed positions of an object array; each property reads and
/// writes its own index, and only slot 3 holds a structure, a StDuanWeiHistory. The array is built
/// on the first getFieldList access, which every setter goes through. The getters read the field
/// directly, so the full constructor or a setter must run first. The remaining five slots start as
/// type-name strings, so reading any of them unset fails to unbox.
/// </summary>
public class GS2CGetRoleDataBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetRoleDataBack(long roleId, int level, long mmId, StDuanWeiHistory duanWeiHistorie, int inBlackList, int isOnline){ 
		this.roleId=roleId;
		this.level=level;
		this.mmId=mmId;
		this.duanWeiHistorie=duanWeiHistorie;
		this.inBlackList=inBlackList;
		this.isOnline=isOnline;
	}

	public GS2CGetRoleDataBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[6] ;
		this.fieldList[0]="long";
		this.fieldList[1]="int";
		this.fieldList[2]="long";
		this.fieldList[3]=new StDuanWeiHistory();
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

	public int level{
		set{ getFieldList[1]=value;}
		get{ return (int)fieldList[1];}
	}

	public long mmId{
		set{ getFieldList[2]=value;}
		get{ return (long)fieldList[2];}
	}

	public StDuanWeiHistory duanWeiHistorie{
		set{ getFieldList[3]=value;}
		get{ return (StDuanWeiHistory)fieldList[3];}
	}

	public int inBlackList{
		set{ getFieldList[4]=value;}
		get{ return (int)fieldList[4];}
	}

	public int isOnline{
		set{ getFieldList[5]=value;}
		get{ return (int)fieldList[5];}
	}

}
