//基础类型
//字段:
/**开始进入战场*/
public class GS2CStartBattleBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CStartBattleBack(int roomId,int roomType,string serverIP,int port,int UDPport){
		this.roomId=roomId;
		this.roomType=roomType;
		this.serverIP=serverIP;
		this.port=port;
		// Each assignment goes through a setter, which calls getFieldList, so the first one builds
		// the array and the rest write into it.
		this.UDPport=UDPport;
	}
	public GS2CStartBattleBack(){}



	public void InitializeStruct(){
		// Five slots in constructor order: room id, room type, server address string, port and UDP
		// port; each starts as a type-name placeholder.
		fieldList=new object[5];
		fieldList[0]="int";
		fieldList[1]="int";
		fieldList[2]="string";
		fieldList[3]="int";
		fieldList[4]="int";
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


	//房间IDid
	public int roomId{
		set{

			getFieldList[0]=value;
		}

		get{



			return (int)( fieldList[0]);
		}
	}
	//房间类型
	public int roomType{
		set{

			getFieldList[1]=value;
		}

		get{



			return (int)( fieldList[1]);
		}
	}
	//服务器IP
	public string serverIP{
		set{

			getFieldList[2]=value;
		}

		get{



			// Returns whatever string was stored, including null; no address format is checked
			// here.
			return (string)( fieldList[2]);
		}
	}
	//服务器端口:
	public int port{
		set{

			getFieldList[3]=value;
		}

		get{



			return (int)( fieldList[3]);
		}
	}
	//服务器UDP端口:
	public int UDPport{
		set{

			getFieldList[4]=value;
		}

		get{



			return (int)( fieldList[4]);
		}
	}

}
