/*
 * Holds a monthly sign-in list reply in three slots: the month and day count as ints in slots 0
 * and 1, and a list of StSignIn in slot 2. Each property reads or writes one slot. Setters build
 * the array lazily through getFieldList, and CreateListValueST creates StSignIn items for slot 2.
 */
using System.Collections.Generic;
//基础类型
//stStruct
//字段:
/**签到列表*/
public class GS2CSignInListBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSignInListBack(int month,int daySum,List<StSignIn> SignInList){
		this.month=month;
		this.daySum=daySum;
		this.SignInList=SignInList;
	}
	public GS2CSignInListBack(){}



	public void InitializeStruct(){
		fieldList=new object[3];
		fieldList[0]="int";
		fieldList[1]="int";
		// Slot 2 starts as a real empty list, so SignInList can be read before any value is set.
		fieldList[2]=new List<StSignIn>();
	}


	public object[] getFieldList {
		get {
			if (fieldList == null) {
				this.InitializeStruct ();
			}
			return fieldList;
		}
	}



	public IRemoteStruct CreateListValueST(int propIdx){
		switch(propIdx){

		// Index 2 is the only list slot, so only that index yields a new element; indexes 0 and 1
		// return null.
		case 2:
			return new StSignIn();


		}

		return null;
	}


	public int month{
		set{

			getFieldList[0]=value;
		}

		get{



			return (int)( fieldList[0]);
		}
	}
	public int daySum{
		set{

			getFieldList[1]=value;
		}

		get{



			return (int)( fieldList[1]);
		}
	}
	public List<StSignIn> SignInList{
		set{

			getFieldList[2]=value;
		}

		get{



			return (List<StSignIn>)( fieldList[2]);
		}
	}

}
