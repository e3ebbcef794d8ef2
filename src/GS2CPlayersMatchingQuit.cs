/*
 * Holds a list of long ids in slot 0 of an object array built on first access. The slot starts as
 * the string "Array.long", so playerQuitList must be set before it is read, and CreateListValueST
 * always returns null.
 */
using System;
using System.Collections.Generic;

public class GS2CPlayersMatchingQuit:IRemoteStruct{

	private object[] fieldList ;

	public GS2CPlayersMatchingQuit(List<long> playerQuitList){ 
		this.playerQuitList=playerQuitList;
	}

	public GS2CPlayersMatchingQuit(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]="Array.long";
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

	public List<long> playerQuitList{
		set{ getFieldList[0]=value;}
		get{ return (List<long>)fieldList[0];}
	}

}
