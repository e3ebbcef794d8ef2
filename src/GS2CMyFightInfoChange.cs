/*
 * Carries four short values and a list of shorts in five slots of an object array built on first
 * access, and each slot starts as a type-name string. The full constructor sets the values in
 * order, and the first setter call triggers the array's creation. The getters unbox directly, so
 * reading an unset slot fails the cast.
 */
using System;
using System.Collections.Generic;

public class GS2CMyFightInfoChange:IRemoteStruct{

	private object[] fieldList ;

	public GS2CMyFightInfoChange(short currentWeapon, short aidNum, short aidCD, short myKillNum, List<short> EquipList){ 
		this.currentWeapon=currentWeapon;
		this.aidNum=aidNum;
		this.aidCD=aidCD;
		this.myKillNum=myKillNum;
		this.EquipList=EquipList;
	}

	public GS2CMyFightInfoChange(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[5] ;
		this.fieldList[0]="short";
		this.fieldList[1]="short";
		this.fieldList[2]="short";
		this.fieldList[3]="short";
		this.fieldList[4]="Array.short";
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
	/// EquipList is a plain short list, so no index yields an element structure.
	/// </summary>
	public IRemoteStruct CreateListValueST(int propIdx){
		switch(propIdx){
		}
		return null;
	}

	public short currentWeapon{
		set{ getFieldList[0]=value;}
		get{ return (short)fieldList[0];}
	}

	public short aidNum{
		set{ getFieldList[1]=value;}
		get{ return (short)fieldList[1];}
	}

	public short aidCD{
		set{ getFieldList[2]=value;}
		get{ return (short)fieldList[2];}
	}

	public short myKillNum{
		set{ getFieldList[3]=value;}
		get{ return (short)fieldList[3];}
	}

	public List<short> EquipList{
		set{ getFieldList[4]=value;}
		get{ return (List<short>)fieldList[4];}
	}

}
