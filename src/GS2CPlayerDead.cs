/// <summary>
/// Carries five int results in fixed slots of an object array, one property per index in
/// constructor order. The array is built on the first getFieldList call, with each slot holding the
/// string "int". The getters unbox without making that call, so every value must be set before it
/// is read. There are no list slots.
/// </summary>
public class GS2CPlayerDead:IRemoteStruct{

	private object[] fieldList ;

	public GS2CPlayerDead(int rank, int killNum, int exp, int coin, int isChiji){ 
		this.rank=rank;
		this.killNum=killNum;
		this.exp=exp;
		this.coin=coin;
		this.isChiji=isChiji;
	}

	public GS2CPlayerDead(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[5] ;
		this.fieldList[0]="int";
		this.fieldList[1]="int";
		this.fieldList[2]="int";
		this.fieldList[3]="int";
		this.fieldList[4]="int";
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

	public int rank{
		set{ getFieldList[0]=value;}
		get{ return (int)fieldList[0];}
	}

	public int killNum{
		set{ getFieldList[1]=value;}
		get{ return (int)fieldList[1];}
	}

	public int exp{
		set{ getFieldList[2]=value;}
		get{ return (int)fieldList[2];}
	}

	public int coin{
		set{ getFieldList[3]=value;}
		get{ return (int)fieldList[3];}
	}

	public int isChiji{
		set{ getFieldList[4]=value;}
		get{ return (int)fieldList[4];}
	}

}
