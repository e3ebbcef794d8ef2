/*
 * Holds a list of StRank entries in slot 0 of an object array that is created on first access and
 * starts with an empty list. CreateListValueST hands out a new StRank for index 0 and null for
 * anything else.
 */
using System.Collections.Generic;

public class GS2CGetRankBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetRankBack(List<StRank> Ranks){ 
		this.Ranks=Ranks;
	}

	public GS2CGetRankBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new List<StRank>();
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
			case 0:
				return new StRank();
		}
		return null;
	}

	public List<StRank> Ranks{
		set{ getFieldList[0]=value;}
		get{ return (List<StRank>)fieldList[0];}
	}

}
