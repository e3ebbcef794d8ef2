/*
 * Wraps a sign-in box reward reply as a one-slot object array that holds a list of StItem. The
 * rewards setter creates the array through getFieldList, and CreateListValueST returns new StItem
 * elements for slot 0.
 */
using System.Collections.Generic;
//基础类型
//stStruct
//字段:
///**断签宝箱领取*/
public class GS2CSignInBoxRewardBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSignInBoxRewardBack(List<StItem> rewards){
		// Assigning through the property creates the array first; a null argument is stored as
		// null in place of the empty list.
		this.rewards=rewards;
	}
	public GS2CSignInBoxRewardBack(){}



	public void InitializeStruct(){
		fieldList=new object[1];
		fieldList[0]=new List<StItem>();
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

		case 0:
			return new StItem();


		}

		return null;
	}


	public List<StItem> rewards{
		set{

			getFieldList[0]=value;
		}

		get{



			return (List<StItem>)( fieldList[0]);
		}
	}

}
