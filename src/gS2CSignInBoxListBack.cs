/*
 * Holds a sign-in box list reply as a two-slot object array: slot 0 is an int day count and slot 1
 * is a list of StSignIn. Setters create the array on first use through getFieldList, and
 * CreateListValueST supplies new StSignIn elements for slot 1.
 */
using System.Collections.Generic;
//基础类型
//stStruct
//字段:
/**断签宝箱列表*/
public class GS2CSignInBoxListBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSignInBoxListBack(int leiJiDay,List<StSignIn> SignInList){
		this.leiJiDay=leiJiDay;
		this.SignInList=SignInList;
	}
	public GS2CSignInBoxListBack(){}



	public void InitializeStruct(){
		fieldList=new object[2];
		fieldList[0]="int";
		fieldList[1]=new List<StSignIn>();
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

		case 1:
			return new StSignIn();


		}

		return null;
	}


	public int leiJiDay{
		set{

			getFieldList[0]=value;
		}

		get{



			// The getter reads fieldList directly, so a value must be stored first; until then
			// slot 0 holds the string "int" and the unboxing cast throws.
			return (int)( fieldList[0]);
		}
	}
	public List<StSignIn> SignInList{
		set{

			getFieldList[1]=value;
		}

		get{



			return (List<StSignIn>)( fieldList[1]);
		}
	}

}
