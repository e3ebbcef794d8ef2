/*
 * Carries a battle-entry reply: a long role id, a short fighter id, three ints and a list of
 * StFighterPlayer, stored in a six-slot object array. Setters build that array lazily through
 * getFieldList, the constructor fills it in slot order, and CreateListValueST hands out new
 * StFighterPlayer items for slot 5.
 */
using System.Collections.Generic;
//基础类型
//stStruct
//字段:
/**开始进入战场*/
public class GS2CStartWattingBattleBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CStartWattingBattleBack(long roleId,short fighterId,int maxNum,int roomWidth,int planeHeight,List<StFighterPlayer> playerList){
		this.roleId=roleId;
		this.fighterId=fighterId;
		this.maxNum=maxNum;
		this.roomWidth=roomWidth;
		this.planeHeight=planeHeight;
		this.playerList=playerList;
	}
	public GS2CStartWattingBattleBack(){}



	public void InitializeStruct(){
		fieldList=new object[6];
		fieldList[0]="long";
		fieldList[1]="short";
		fieldList[2]="int";
		fieldList[3]="int";
		fieldList[4]="int";
		// Only the last slot starts as a usable value; slots 0 to 4 hold type names until they are
		// set.
		fieldList[5]=new List<StFighterPlayer>();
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

		// Only slot 5 is a list; every other index returns null.
		case 5:
			return new StFighterPlayer();


		}

		return null;
	}


	public long roleId{
		set{

			getFieldList[0]=value;
		}

		get{



			// Slot 0 must hold a boxed long; an int stored there directly through getFieldList
			// would make this unboxing cast fail.
			return (long)( fieldList[0]);
		}
	}
	public short fighterId{
		set{

			getFieldList[1]=value;
		}

		get{



			return (short)( fieldList[1]);
		}
	}
	public int maxNum{
		set{

			getFieldList[2]=value;
		}

		get{



			return (int)( fieldList[2]);
		}
	}
	public int roomWidth{
		set{

			getFieldList[3]=value;
		}

		get{



			return (int)( fieldList[3]);
		}
	}
	public int planeHeight{
		set{

			getFieldList[4]=value;
		}

		get{



			return (int)( fieldList[4]);
		}
	}
	public List<StFighterPlayer> playerList{
		set{

			getFieldList[5]=value;
		}

		get{



			return (List<StFighterPlayer>)( fieldList[5]);
		}
	}

}
