/*
 * Holds roleId (long), roomId (int), key (string) and type (long) at indexes 0 to 3 of an object
 * array created on the first set. Getters unbox straight from that array, so each field must be
 * assigned first. An unset slot still holds its type-name string.
 */
using UnityEngine;

public class StEnterRoom : IRemoteStruct
{
	private object[] fieldList;

	public StEnterRoom(long roleId, int roomId, string key, long type)
	{
		this.roleId = roleId;
		this.roomId = roomId;
		this.key = key;
		this.type = type;
	}

	public StEnterRoom()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[4];
		fieldList[0] = "long";
		fieldList[1] = "int";
		fieldList[2] = "string";
		fieldList[3] = "long";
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

	/// <summary>
	/// No field is a list of structs, so every index returns null.
	/// </summary>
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

	public int roomId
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

	public string key
	{
		get
		{
			return (string)fieldList[2];
		}
		set
		{
			getFieldList[2] = value;
		}
	}

	public long type
	{
		get
		{
			return (long)fieldList[3];
		}
		set
		{
			getFieldList[3] = value;
		}
	}
}
