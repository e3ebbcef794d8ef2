/*
 * Holds nine fields, roleId and mmId as longs, then lv, exp, coin, rmb, flowerNum, xiaolaba and
 * equipSkin as ints, at indexes 0 to 8 of an object array. The first setter call reaches
 * getFieldList, which runs InitializeStruct to fill every slot with its type-name string, and the
 * setter then overwrites that slot. Getters read fieldList without that step, so a field must be
 * set before it is read. CreateListValueST returns null for every index.
 */
using UnityEngine;

public class StWholeRole : IRemoteStruct
{
	private object[] fieldList;

	/// <summary>
	/// Sets all nine fields in index order, so afterwards no type-name string remains.
	/// </summary>
	public StWholeRole(long roleId, long mmId, int lv, int exp, int coin, int rmb, int flowerNum, int xiaolaba, int equipSkin)
	{
		this.roleId = roleId;
		this.mmId = mmId;
		this.lv = lv;
		this.exp = exp;
		this.coin = coin;
		this.rmb = rmb;
		this.flowerNum = flowerNum;
		this.xiaolaba = xiaolaba;
		this.equipSkin = equipSkin;
	}

	public StWholeRole()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[9];
		fieldList[0] = "long";
		fieldList[1] = "long";
		fieldList[2] = "int";
		fieldList[3] = "int";
		fieldList[4] = "int";
		fieldList[5] = "int";
		fieldList[6] = "int";
		fieldList[7] = "int";
		fieldList[8] = "int";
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

	public int lv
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

	public int exp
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

	public int coin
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

	public int rmb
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

	public int flowerNum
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

	public int xiaolaba
	{
		get
		{
			return (int)fieldList[7];
		}
		set
		{
			getFieldList[7] = value;
		}
	}

	public int equipSkin
	{
		get
		{
			return (int)fieldList[8];
		}
		set
		{
			getFieldList[8] = value;
		}
	}
}
