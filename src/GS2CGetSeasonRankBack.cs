/*
 * Holds the DuanWeiRanks list of StRank entries in slot 0 of an object array that is created on
 * first access and starts with an empty list. CreateListValueST gives a new StRank for index 0 and
 * null otherwise.
 */
using System.Collections.Generic;

public class GS2CGetSeasonRankBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetSeasonRankBack(List<StRank> DuanWeiRanks){ 
		this.DuanWeiRanks=DuanWeiRanks;
	}

	public GS2CGetSeasonRankBack(){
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

	public List<StRank> DuanWeiRanks{
		set{ getFieldList[0]=value;}
		get{ return (List<StRank>)fieldList[0];}
	}

}
