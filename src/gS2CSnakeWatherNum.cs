//基础类型
//字段:
/**skynet返回客户端当前观战人数(不包含大厅偷窥人数)*/
public class GS2CSnakeWatherNum:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSnakeWatherNum(short watcherNum){
		this.watcherNum=watcherNum;
	}
	public GS2CSnakeWatherNum(){}



	public void InitializeStruct(){
		fieldList=new object[1];
		// Slot 0 starts as a type-name string, not a number, so watcherNum cannot be read until a
		// short has been stored.
		fieldList[0]="short";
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


		}

		return null;
	}


	//当前观战人数
	public short watcherNum{
		set{

			getFieldList[0]=value;
		}

		get{



			// Unboxing needs an exact short; an int written straight into getFieldList[0] would
			// make this cast throw.
			return (short)( fieldList[0]);
		}
	}

}
