/*
 * Bundles a list of StRoomPlayer entries with two int lists in three slots of an object array
 * built on first access. Slot 0 starts as an empty list. Slots 1 and 2 start as the string
 * "Array.int", so bullteIds and tailIds must be set before they are read. Only index 0 yields a
 * new element from CreateListValueST.
 */
using System;
using System.Collections.Generic;

public class GS2CNewUserPush:IRemoteStruct{

	private object[] fieldList ;

	public GS2CNewUserPush(List<StRoomPlayer> players, List<int> bullteIds, List<int> tailIds){ 
		this.players=players;
		this.bullteIds=bullteIds;
		this.tailIds=tailIds;
	}

	public GS2CNewUserPush(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[3] ;
		this.fieldList[0]=new List<StRoomPlayer>();
		this.fieldList[1]="Array.int";
		this.fieldList[2]="Array.int";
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
				return new StRoomPlayer();
		}
		return null;
	}

	public List<StRoomPlayer> players{
		set{ getFieldList[0]=value;}
		get{ return (List<StRoomPlayer>)fieldList[0];}
	}

	public List<int> bullteIds{
		set{ getFieldList[1]=value;}
		get{ return (List<int>)fieldList[1];}
	}

	public List<int> tailIds{
		set{ getFieldList[2]=value;}
		get{ return (List<int>)fieldList[2];}
	}

}
