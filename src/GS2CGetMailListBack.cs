/*
 * Pairs a list of StMailList entries in slot 0 with an int mail state in slot 1, in an object
 * array created on first access. Slot 0 starts as an empty list, and slot 1 holds the string "int"
 * until it is set.
 */
using System.Collections.Generic;

public class GS2CGetMailListBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetMailListBack(List<StMailList> mailList, int mailState){ 
		this.mailList=mailList;
		this.mailState=mailState;
	}

	public GS2CGetMailListBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[2] ;
		this.fieldList[0]=new List<StMailList>();
		this.fieldList[1]="int";
	}

	public object[] getFieldList {
		get{
			if(null==this.fieldList){
				InitializeStruct();
			}
			return fieldList;
		}
	}

	/// <summary>
	/// Only slot 0 holds structured elements, so index 1 or any other index returns null.
	/// </summary>
	public IRemoteStruct CreateListValueST(int propIdx){
		switch(propIdx){
			case 0:
				return new StMailList();
		}
		return null;
	}

	public List<StMailList> mailList{
		set{ getFieldList[0]=value;}
		get{ return (List<StMailList>)fieldList[0];}
	}

	public int mailState{
		set{ getFieldList[1]=value;}
		get{ return (int)fieldList[1];}
	}

}
