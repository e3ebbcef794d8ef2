//基础类型
//字段:
/**新安全区预警（没用字段用0）*/
public class GS2CSafeAreaWarning:IRemoteStruct{

	private  object[] fieldList;//主要用于动态的设置字段
	//获取协议数据体的结构
	public GS2CSafeAreaWarning(short type,short targetX,short targetY,short r,short waitingTime){
		this.type=type;
		this.targetX=targetX;
		this.targetY=targetY;
		this.r=r;
		this.waitingTime=waitingTime;
	}
	public GS2CSafeAreaWarning(){}



	public void InitializeStruct(){
		// All five slots are shorts, so coordinates, radius and waiting time must fit in -32768 to
		// 32767; the constructor takes shorts, so callers narrow wider values themselves.
		fieldList=new object[5];
		fieldList[0]="short";
		fieldList[1]="short";
		fieldList[2]="short";
		fieldList[3]="short";
		fieldList[4]="short";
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


	//下一个区域的类型：1 圆形,3方形
	public short type{
		set{

			getFieldList[0]=value;
		}

		get{



			// Returned as stored; values other than 1 or 3 are not rejected here.
			return (short)( fieldList[0]);
		}
	}
	/**下一个区x坐标*/
	public short targetX{
		set{

			getFieldList[1]=value;
		}

		get{



			return (short)( fieldList[1]);
		}
	}
	/**下一个区y坐标*/
	public short targetY{
		set{

			getFieldList[2]=value;
		}

		get{



			return (short)( fieldList[2]);
		}
	}
	/**下一个区域范围半径（或者方言长度）*/
	public short r{
		set{

			getFieldList[3]=value;
		}

		get{



			return (short)( fieldList[3]);
		}
	}
	/**预警时间（单位：秒）*/
	public short waitingTime{
		set{

			getFieldList[4]=value;
		}

		get{



			// Reading needs a stored short; an unset slot still holds the string "short", and the
			// cast throws.
			return (short)( fieldList[4]);
		}
	}

}
