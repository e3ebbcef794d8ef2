/*
 * Wraps a sign-in reward reply as a one-slot object array that holds a list of StItem. The setter
 * builds the array on first use, and CreateListValueST gives new StItem elements for slot 0.
 */
using System.Collections.Generic;
//基础类型
//stStruct
//字段:
///**签到*/
public class GS2CSignInRewardBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSignInRewardBack(List<StItem> rewards){
		this.rewards=rewards;
	}
	public GS2CSignInRewardBack(){}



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

		// Index 0 matches the rewards slot, so it is the only index that returns an element.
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
