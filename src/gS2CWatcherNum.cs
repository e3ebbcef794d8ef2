//基础类型
//字段:
/**skynet返回客户端当前观战人数*/
public class GS2CWatcherNum:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CWatcherNum(short watcherBum){
		this.watcherBum=watcherBum;
	}
	public GS2CWatcherNum(){}



	public void InitializeStruct(){
		fieldList=new object[1];
		// One short slot, first filled with the string "short" as a placeholder.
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


	//当前观战人数:
	public short watcherBum{
		set{

			getFieldList[0]=value;
		}

		get{



			// Unboxes slot 0 as a short, so the value must have been stored through the setter
			// before it is read.
			return (short)( fieldList[0]);
		}
	}

}
