/*
 * Holds a list of StFighterPlayer entries in slot 0 of an object array that is created on first
 * access and starts with an empty list. CreateListValueST supplies a new StFighterPlayer for index
 * 0 and null for any other index.
 */
using System.Collections.Generic;

public class GS2CNewPlayersJoinIn:IRemoteStruct{

	private object[] fieldList ;

	public GS2CNewPlayersJoinIn(List<StFighterPlayer> newPlayerList){ 
		this.newPlayerList=newPlayerList;
	}

	public GS2CNewPlayersJoinIn(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new List<StFighterPlayer>();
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
				return new StFighterPlayer();
		}
		return null;
	}

	public List<StFighterPlayer> newPlayerList{
		set{ getFieldList[0]=value;}
		get{ return (List<StFighterPlayer>)fieldList[0];}
	}

}
