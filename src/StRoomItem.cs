/*
 * Stores five short fields, itemId, type, baseId, posX and posY, at slots 0 to 4 of an object
 * array built on the first set, each slot first holding the string "short". Getters unbox
 * fieldList directly, so each field must be assigned before reading, and the stored box must be a
 * short.
 */
using UnityEngine;

public class StRoomItem : IRemoteStruct
{
	private object[] fieldList;

	public StRoomItem(short itemId, short type, short baseId, short posX, short posY)
	{
		this.itemId = itemId;
		this.type = type;
		this.baseId = baseId;
		this.posX = posX;
		this.posY = posY;
	}

	public StRoomItem()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[5];
		fieldList[0] = "short";
		fieldList[1] = "short";
		fieldList[2] = "short";
		fieldList[3] = "short";
		fieldList[4] = "short";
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
	/// Every index returns null, since no field is a struct list.
	/// </summary>
	public IRemoteStruct CreateListValueST(int propIdx)
	{
		switch (propIdx)
		{
		}
		return null;
	}

	public short itemId
	{
		get
		{
			return (short)fieldList[0];
		}
		set
		{
			getFieldList[0] = value;
		}
	}

	public short type
	{
		get
		{
			return (short)fieldList[1];
		}
		set
		{
			getFieldList[1] = value;
		}
	}

	public short baseId
	{
		get
		{
			return (short)fieldList[2];
		}
		set
		{
			getFieldList[2] = value;
		}
	}

	public short posX
	{
		get
		{
			return (short)fieldList[3];
		}
		set
		{
			getFieldList[3] = value;
		}
	}

	public short posY
	{
		get
		{
			return (short)fieldList[4];
		}
		set
		{
			getFieldList[4] = value;
		}
	}
}
