/*
 * Holds seven fields, rank, then roleId and mmId as longs, then level, score, scoreName and
 * isOnline as ints, at indexes 0 to 6 of a lazily built object array. Setters create the array
 * through getFieldList, with each slot starting as its type-name string. Getters unbox directly,
 * so read only fields that have been assigned. CreateListValueST returns null for every index.
 */
using UnityEngine;

public class StRank : IRemoteStruct
{
	private object[] fieldList;

	/// <summary>
	/// Assignment follows the index order, so StRank(1, 10, 20, 5, 900, 3, 1) leaves the array as
	/// [1, 10L, 20L, 5, 900, 3, 1].
	/// </summary>
	public StRank(int rank, long roleId, long mmId, int level, int score, int scoreName, int isOnline)
	{
		this.rank = rank;
		this.roleId = roleId;
		this.mmId = mmId;
		this.level = level;
		this.score = score;
		this.scoreName = scoreName;
		this.isOnline = isOnline;
	}

	public StRank()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[7];
		fieldList[0] = "int";
		fieldList[1] = "long";
		fieldList[2] = "long";
		fieldList[3] = "int";
		fieldList[4] = "int";
		fieldList[5] = "int";
		fieldList[6] = "int";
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

	public int rank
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

	public long roleId
	{
		get
		{
			return (long)fieldList[1];
		}
		set
		{
			getFieldList[1] = value;
		}
	}

	public long mmId
	{
		get
		{
			return (long)fieldList[2];
		}
		set
		{
			getFieldList[2] = value;
		}
	}

	public int level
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

	public int score
	{
		get
		{
			return (int)fieldList[4];
		}
		set
		{
			getFieldList[4] = value;
		}
	}

	public int scoreName
	{
		get
		{
			return (int)fieldList[5];
		}
		set
		{
			getFieldList[5] = value;
		}
	}

	public int isOnline
	{
		get
		{
			return (int)fieldList[6];
		}
		set
		{
			getFieldList[6] = value;
		}
	}
}
