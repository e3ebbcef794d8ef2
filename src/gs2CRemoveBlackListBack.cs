//基础类型
//字段:
//传送到客户端的社交关系
public class GS2CRemoveBlackListBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CRemoveBlackListBack(){}



	public void InitializeStruct(){
		// The array is zero-length, so no field can be read or written.
		fieldList=new object[0];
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

		// The switch is empty, so every index falls through to null.
		return null;
	}

}
