/*
 * Holds a season settlement reply in a ten-slot object array: four ints for the previous season,
 * two StItem reward lists, then four ints for the current season. Each property maps to one slot.
 * Setters create the array on first use through getFieldList, and CreateListValueST returns new
 * StItem elements for the two list slots, 4 and 5.
 */
using System.Collections.Generic;
//基础类型
//stStruct
//字段:
//上赛季赛季
//系统赛季结算（赛季积分，排名，积分段位等，及奖励）
public class GS2CSeasonJieSuanBack:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSeasonJieSuanBack(int preSeason,int preRank,int preScore,int preScoreName,List<StItem> rankRewards,List<StItem> scoreNameRewards,int season,int rank,int score,int scoreName){
		// The first assignment triggers InitializeStruct, so the later ones write into the same
		// array in slots 0 to 9.
		this.preSeason=preSeason;
		this.preRank=preRank;
		this.preScore=preScore;
		this.preScoreName=preScoreName;
		this.rankRewards=rankRewards;
		this.scoreNameRewards=scoreNameRewards;
		this.season=season;
		this.rank=rank;
		this.score=score;
		this.scoreName=scoreName;
	}
	public GS2CSeasonJieSuanBack(){}



	public void InitializeStruct(){
		fieldList=new object[10];
		fieldList[0]="int";
		fieldList[1]="int";
		fieldList[2]="int";
		fieldList[3]="int";
		// Slots 4 and 5 are separate List instances, so adding to rankRewards leaves
		// scoreNameRewards unchanged.
		fieldList[4]=new List<StItem>();
		fieldList[5]=new List<StItem>();
		fieldList[6]="int";
		fieldList[7]="int";
		fieldList[8]="int";
		fieldList[9]="int";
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

		case 4:
			return new StItem();



		// Both list slots hold StItem, so indexes 4 and 5 give the same element type.
		case 5:
			return new StItem();


		}

		return null;
	}


	/**上个赛季id*/
	public int preSeason{
		set{

			getFieldList[0]=value;
		}

		get{



			return (int)( fieldList[0]);
		}
	}
	/**上个赛季名次*/
	public int preRank{
		set{

			getFieldList[1]=value;
		}

		get{



			return (int)( fieldList[1]);
		}
	}
	/**上个赛季评分*/
	public int preScore{
		set{

			getFieldList[2]=value;
		}

		get{



			return (int)( fieldList[2]);
		}
	}
	/**上个赛季排位段位*/
	public int preScoreName{
		set{

			getFieldList[3]=value;
		}

		get{



			return (int)( fieldList[3]);
		}
	}
	/**排名奖励*/
	public List<StItem> rankRewards{
		set{

			getFieldList[4]=value;
		}

		get{



			return (List<StItem>)( fieldList[4]);
		}
	}
	/**积分段位奖励*/
	public List<StItem> scoreNameRewards{
		set{

			getFieldList[5]=value;
		}

		get{



			return (List<StItem>)( fieldList[5]);
		}
	}
	/**当前赛季*/
	public int season{
		set{

			getFieldList[6]=value;
		}

		get{



			return (int)( fieldList[6]);
		}
	}
	/**当前赛季名次（上榜玩家，未上榜，名次为-1）*/
	public int rank{
		set{

			getFieldList[7]=value;
		}

		get{



			// Read directly from fieldList: with no stored value the slot is the string "int" and
			// the cast throws, so set rank before reading it.
			return (int)( fieldList[7]);
		}
	}
	/**当前赛季评分*/
	public int score{
		set{

			getFieldList[8]=value;
		}

		get{



			return (int)( fieldList[8]);
		}
	}
	/**当前赛季排位段位*/
	public int scoreName{
		set{

			getFieldList[9]=value;
		}

		get{



			return (int)( fieldList[9]);
		}
	}

}
