//基础类型
//字段:
//传送到客户端的社交关系
public class GS2CReceiveListBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CReceiveListBack(){}



	public void InitializeStruct(){
		// The zero-length array leaves this reply without any fields.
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

		// With no cases in the switch, any index gives null.
		return null;
	}

}
