/*
 * Holds a list of StHomePageBox entries in slot 0 of an object array that is created on first
 * access and starts with an empty list. CreateListValueST provides a new StHomePageBox for index 0
 * and null for any other index.
 */
using System.Collections.Generic;

public class GS2CHomePageBoxListBack:IRemoteStruct{

	private object[] fieldList ;

	public GS2CHomePageBoxListBack(List<StHomePageBox> StHomePageBoxList){ 
		this.StHomePageBoxList=StHomePageBoxList;
	}

	public GS2CHomePageBoxListBack(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[1] ;
		this.fieldList[0]=new List<StHomePageBox>();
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
				return new StHomePageBox();
		}
		return null;
	}

	public List<StHomePageBox> StHomePageBoxList{
		set{ getFieldList[0]=value;}
		get{ return (List<StHomePageBox>)fieldList[0];}
	}

}
