/// <summary>
/// Pairs a StBroadCast with an int time in two slots of an object array created on first access.
/// The StBroadCast slot starts as a fresh instance, and the time slot starts as the string "int".
/// There are no list slots.
/// </summary>
public class GS2CPushBroadcastInfo:IRemoteStruct{

	private object[] fieldList ;

	public GS2CPushBroadcastInfo(StBroadCast broadcast, int time){ 
		this.broadcast=broadcast;
		this.time=time;
	}

	public GS2CPushBroadcastInfo(){
	}

	public void InitializeStruct(){
		this.fieldList = new object[2] ;
		this.fieldList[0]=new StBroadCast();
		this.fieldList[1]="int";
	}

	public object[] getFieldList {
		get{
			if(null==this.fieldList){
				InitializeStruct();
			}
			return fieldList;
		}
	}

	public IRemoteStruct CreateListValueST(int propIdx){
		switch(propIdx){
		}
		return null;
	}

	public StBroadCast broadcast{
		set{ getFieldList[0]=value;}
		get{ return (StBroadCast)fieldList[0];}
	}

	public int time{
		set{ getFieldList[1]=value;}
		get{ return (int)fieldList[1];}
	}

}
