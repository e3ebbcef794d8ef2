/*
 * Holds one list of StPlayer entries in slot 0 of an object array that is created on first access
 * and starts with an empty list. CreateListValueST returns a blank StPlayer for index 0 and null
 * for any other index.
 */
using System.Collections.Generic;

public class GS2CGetBlackListBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetBlackListBack(List<StPlayer> StPlayerList){ 
		this.StPlayerList=StPlayerList;
	}

	public GS2CGetBlackListBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new List<StPlayer>();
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
				return new StPlayer();
		}
		return null;
	}

	public List<StPlayer> StPlayerList{
		set{ getFieldList[0]=value;}
		get{ return (List<StPlayer>)fieldList[0];}
	}

}
