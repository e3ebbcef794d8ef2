/*
 * Keeps roleId and mmId (longs) and level (int) at indexes 0 to 2 of an object array made on the
 * first set. Slots start as type-name strings, and getters unbox without creating the array, so
 * each field must be assigned before it is read.
 */
using UnityEngine;

public class StPlayer : IRemoteStruct
{
	private object[] fieldList;

	public StPlayer(long roleId, long mmId, int level)
	{
		this.roleId = roleId;
		this.mmId = mmId;
		this.level = level;
	}

	public StPlayer()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[3];
		fieldList[0] = "long";
		fieldList[1] = "long";
		fieldList[2] = "int";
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

	public long roleId
	{
		get
		{
			return (long)fieldList[0];
		}
		set
		{
			getFieldList[0] = value;
		}
	}

	public long mmId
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

	public int level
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
}
