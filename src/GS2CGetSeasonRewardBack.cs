/*
 * Holds a list of StItem rewards in slot 0 of an object array that is created on first access and
 * starts with an empty list. CreateListValueST returns a blank StItem for index 0 and null for any
 * other index.
 */
using System.Collections.Generic;

public class GS2CGetSeasonRewardBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetSeasonRewardBack(List<StItem> rewards){ 
		this.rewards=rewards;
	}

	public GS2CGetSeasonRewardBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new List<StItem>();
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
				return new StItem();
		}
		return null;
	}

	public List<StItem> rewards{
		set{ getFieldList[0]=value;}
		get{ return (List<StItem>)fieldList[0];}
	}

}
