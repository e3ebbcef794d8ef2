/*
 * Keeps three int fields, type, id and num, at slots 0 to 2 of an object array made on the first
 * set. Getters unbox it directly, so set fields before reading them. StMailInfo creates these as
 * list elements.
 */
using UnityEngine;

public class StItem : IRemoteStruct
{
	private object[] fieldList;

	public StItem(int type, int id, int num)
	{
		this.type = type;
		this.id = id;
		this.num = num;
	}

	public StItem()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[3];
		fieldList[0] = "int";
		fieldList[1] = "int";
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

	public int type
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

	public int id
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

	public int num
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
