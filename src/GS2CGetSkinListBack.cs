/*
 * Bundles three lists of structures and one list of ints in four slots of an object array that is
 * created on first access. Slots 0, 2 and 3 start as empty lists, and CreateListValueST hands out
 * a new StSkinInfo for index 0 or 2 and a new StItem for index 3. Slot 1 starts as the string
 * "Array.int", so newSkinInfos must be set before it is read.
 */
using System;
using System.Collections.Generic;

public class GS2CGetSkinListBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CGetSkinListBack(List<StSkinInfo> SkinInfos, List<int> newSkinInfos, List<StSkinInfo> timeLimitSkinInfos, List<StItem> chips){ 
		this.SkinInfos=SkinInfos;
		this.newSkinInfos=newSkinInfos;
		this.timeLimitSkinInfos=timeLimitSkinInfos;
		this.chips=chips;
	}

	public GS2CGetSkinListBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[4] ;
		this.fieldList[0]=new List<StSkinInfo>();
		this.fieldList[1]="Array.int";
		this.fieldList[2]=new List<StSkinInfo>();
		this.fieldList[3]=new List<StItem>();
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
	/// Index 1 is a plain int list, so it falls through to null.
	/// </summary>
	public IRemoteStruct CreateListValueST(int propIdx){
		switch(propIdx){
			case 0:
				return new StSkinInfo();
			case 2:
				return new StSkinInfo();
			case 3:
				return new StItem();
		}
		return null;
	}

	public List<StSkinInfo> SkinInfos{
		set{ getFieldList[0]=value;}
		get{ return (List<StSkinInfo>)fieldList[0];}
	}

	public List<int> newSkinInfos{
		set{ getFieldList[1]=value;}
		get{ return (List<int>)fieldList[1];}
	}

	public List<StSkinInfo> timeLimitSkinInfos{
		set{ getFieldList[2]=value;}
		get{ return (List<StSkinInfo>)fieldList[2];}
	}

	public List<StItem> chips{
		set{ getFieldList[3]=value;}
		get{ return (List<StItem>)fieldList[3];}
	}

}
