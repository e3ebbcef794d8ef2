//基础类型
//字段:
/**房间当前人数（可以后面都扩展字段）*/
public class GS2CRoomCurrentInfoBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CRoomCurrentInfoBack(int currentPlayerNum,int time,int roomState){
		this.currentPlayerNum=currentPlayerNum;
		this.time=time;
		this.roomState=roomState;
	}
	public GS2CRoomCurrentInfoBack(){}



	public void InitializeStruct(){
		// Three int slots in constructor order: player count, time and room state, each first set
		// to the string "int".
		fieldList=new object[3];
		fieldList[0]="int";
		fieldList[1]="int";
		fieldList[2]="int";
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


	//房间当前人数
	public int currentPlayerNum{
		set{

			// Setters call getFieldList, so writing any property first creates the array if
			// needed.
			getFieldList[0]=value;
		}

		get{



			return (int)( fieldList[0]);
		}
	}
	/**队当前时间*/
	public int time{
		set{

			getFieldList[1]=value;
		}

		get{



			return (int)( fieldList[1]);
		}
	}
	/**当前房间状态1，开始；2:结束*/
	public int roomState{
		set{

			getFieldList[2]=value;
		}

		get{



			// Returned as stored; the values 1 and 2 named above are not checked, so any int
			// passes through.
			return (int)( fieldList[2]);
		}
	}

}
