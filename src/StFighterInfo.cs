/*
 * Packs six short fields, fighterId, armsId, state, posX, posY and posZ, into an object array at
 * indexes 0 to 5. The first setter call builds the array through getFieldList, and each slot holds
 * the string "short" until it is overwritten. Getters unbox from fieldList without that check, so
 * they require the slot to be set already.
 */
using UnityEngine;

public class StFighterInfo : IRemoteStruct
{
	private object[] fieldList;

	public StFighterInfo(short fighterId, short armsId, short state, short posX, short posY, short posZ)
	{
		this.fighterId = fighterId;
		this.armsId = armsId;
		this.state = state;
		this.posX = posX;
		this.posY = posY;
		this.posZ = posZ;
	}

	public StFighterInfo()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[6];
		fieldList[0] = "short";
		fieldList[1] = "short";
		fieldList[2] = "short";
		fieldList[3] = "short";
		fieldList[4] = "short";
		fieldList[5] = "short";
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

	public short fighterId
	{
		get
		{
			// The unbox needs exactly a boxed short, so a boxed int written into the array through
			// getFieldList would throw InvalidCastException here.
			return (short)fieldList[0];
		}
		set
		{
			getFieldList[0] = value;
		}
	}

	public short armsId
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

	public short state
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

	public short posZ
	{
		get
		{
			return (short)fieldList[5];
		}
		set
		{
			getFieldList[5] = value;
		}
	}
}
