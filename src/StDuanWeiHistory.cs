/*
 * Keeps four int fields, season, score, duanweiName and duanwei, at indexes 0 to 3 of a lazily
 * built object array. Setters go through getFieldList, which first fills every slot with the
 * string "int". Getters unbox fieldList directly, so read a field only after it has been set.
 */
using UnityEngine;

public class StDuanWeiHistory : IRemoteStruct
{
	private object[] fieldList;

	/// <summary>
	/// For (3, 1200, 5, 2), the first assignment builds the array and the array ends as [3, 1200,
	/// 5, 2], with no descriptor left.
	/// </summary>
	public StDuanWeiHistory(int season, int score, int duanweiName, int duanwei)
	{
		this.season = season;
		this.score = score;
		this.duanweiName = duanweiName;
		this.duanwei = duanwei;
	}

	public StDuanWeiHistory()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[4];
		fieldList[0] = "int";
		fieldList[1] = "int";
		fieldList[2] = "int";
		fieldList[3] = "int";
	}

	public object[] getFieldList
	{
		get
		{
			if (fieldList == null)
			{
				InitializeStruct();
			}
			return fieldList;
		}
	}

	public IRemoteStruct CreateListValueST(int propIdx)
	{
		switch (propIdx)
		{
		}
		return null;
	}

	public int season
	{
		get
		{
			return (int)fieldList[0];
		}
		set
		{
			getFieldList[0] = value;
		}
	}

	public int score
	{
		get
		{
			return (int)fieldList[1];
		}
		set
		{
			getFieldList[1] = value;
		}
	}

	public int duanweiName
	{
		get
		{
			return (int)fieldList[2];
		}
		set
		{
			getFieldList[2] = value;
		}
	}

	public int duanwei
	{
		get
		{
			return (int)fieldList[3];
		}
		set
		{
			getFieldList[3] = value;
		}
	}
}
