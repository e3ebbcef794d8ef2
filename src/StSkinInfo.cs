/*
 * Keeps two int fields, SkinId and EndTime, at indexes 0 and 1 of an object array created by the
 * first setter call through getFieldList. Getters skip that creation and unbox directly, so both
 * fields must be assigned before reading.
 */
using UnityEngine;

public class StSkinInfo : IRemoteStruct
{
	private object[] fieldList;

	public StSkinInfo(int SkinId, int EndTime)
	{
		this.SkinId = SkinId;
		this.EndTime = EndTime;
	}

	public StSkinInfo()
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

	public int SkinId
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

	public int EndTime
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
