/*
 * Keeps two int fields, day and state, at indexes 0 and 1 of an object array made on the first
 * set. Each slot starts as "int", and getters unbox directly, so set both fields before reading
 * them.
 */
using UnityEngine;

public class StSignIn : IRemoteStruct
{
	private object[] fieldList;

	public StSignIn(int day, int state)
	{
		this.day = day;
		this.state = state;
	}

	public StSignIn()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[2];
		fieldList[0] = "int";
		fieldList[1] = "int";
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

	public int day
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

	public int state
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
}
