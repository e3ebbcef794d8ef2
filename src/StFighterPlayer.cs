/*
 * Stores roleId (long), fighterId (short), nickname, country and addr (strings) and skinId (int)
 * at indexes 0 to 5 of a lazily made object array. Setters build the array via getFieldList and
 * overwrite the slot's type-name descriptor, while getters read fieldList directly.
 */
using UnityEngine;

public class StFighterPlayer : IRemoteStruct
{
	private object[] fieldList;

	/// <summary>
	/// Assigns in index order. The first line triggers InitializeStruct, so after construction all
	/// six slots hold values rather than descriptors.
	/// </summary>
	public StFighterPlayer(long roleId, short fighterId, string nickname, string country, string addr, int skinId)
	{
		this.roleId = roleId;
		this.fighterId = fighterId;
		this.nickname = nickname;
		this.country = country;
		this.addr = addr;
		this.skinId = skinId;
	}

	public StFighterPlayer()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[6];
		fieldList[0] = "long";
		fieldList[1] = "short";
		fieldList[2] = "string";
		fieldList[3] = "string";
		fieldList[4] = "string";
		fieldList[5] = "int";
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

	public short fighterId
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

	public string nickname
	{
		get
		{
			// Once the array exists but before this is set, the getter returns the placeholder
			// "string" rather than null, because the cast succeeds on the descriptor.
			return (string)fieldList[2];
		}
		set
		{
			getFieldList[2] = value;
		}
	}

	public string country
	{
		get
		{
			return (string)fieldList[3];
		}
		set
		{
			getFieldList[3] = value;
		}
	}

	public string addr
	{
		get
		{
			return (string)fieldList[4];
		}
		set
		{
			getFieldList[4] = value;
		}
	}

	public int skinId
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
}
