//基础类型
//字段:
/**允许旁观（用于返回客户端）*/
public class GS2CWatchGame:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CWatchGame(string ip,int port,int udpPort,int roomId,long roleId){
		this.ip=ip;
		this.port=port;
		this.udpPort=udpPort;
		this.roomId=roomId;
		this.roleId=roleId;
	}
	public GS2CWatchGame(){}



	public void InitializeStruct(){
		// Slot order differs from GS2CStartBattleBack: the address string comes first, then port,
		// UDP port, room id, and a long role id in slot 4.
		fieldList=new object[5];
		fieldList[0]="string";
		fieldList[1]="int";
		fieldList[2]="int";
		fieldList[3]="int";
		fieldList[4]="long";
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

		// No slot holds a list, so every index returns null.
		return null;
	}


	public string ip{
		set{

			getFieldList[0]=value;
		}

		get{



			// A stored null comes back as null; the cast to string does not throw on it.
			return (string)( fieldList[0]);
		}
	}
	public int port{
		set{

			getFieldList[1]=value;
		}

		get{



			return (int)( fieldList[1]);
		}
	}
	//udp端口
	public int udpPort{
		set{

			getFieldList[2]=value;
		}

		get{



			return (int)( fieldList[2]);
		}
	}
	//战斗房间
	public int roomId{
		set{

			getFieldList[3]=value;
		}

		get{



			return (int)( fieldList[3]);
		}
	}
	public long roleId{
		set{

			getFieldList[4]=value;
		}

		get{



			// Slot 4 must hold a boxed long; a getter call before roleId is set fails on the
			// placeholder string.
			return (long)( fieldList[4]);
		}
	}

}
