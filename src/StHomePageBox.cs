/*
 * Holds five int fields, addressId, boxId, state, leftTime and rmb, in slots 0 to 4 of an object
 * array built by InitializeStruct on the first set. Each slot starts as the string "int", and
 * getters unbox without building the array, so a field must be assigned before it is read.
 */
using UnityEngine;

public class StHomePageBox : IRemoteStruct
{
	private object[] fieldList;

	public StHomePageBox(int addressId, int boxId, int state, int leftTime, int rmb)
	{
		this.addressId = addressId;
		this.boxId = boxId;
		this.state = state;
		this.leftTime = leftTime;
		this.rmb = rmb;
	}

	public StHomePageBox()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[5];
		fieldList[0] = "int";
		fieldList[1] = "int";
		fieldList[2] = "int";
		fieldList[3] = "int";
		fieldList[4] = "int";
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
	/// Returns null for every index, since no field here is a struct list.
	/// </summary>
	public IRemoteStruct CreateListValueST(int propIdx)
	{
		switch (propIdx)
		{
		}
		return null;
	}

	public int addressId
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

	public int boxId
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

	public int state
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

	public int leftTime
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

	public int rmb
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
}
