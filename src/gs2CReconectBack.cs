//基础类型
//字段:
//断线重连
public class GS2CReconectBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CReconectBack(){}



	public void InitializeStruct(){
		// This reply has no field slots; the array is empty.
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

		// No list slots exist, so every index returns null.
		return null;
	}

}
