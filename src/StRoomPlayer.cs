/*
 * Holds nine fields in slots 0 to 8 of an object array: roleId (long), nickname (string), ballId
 * (List<int>), teamId, country, addr and teamName (strings), and equipId and picId (ints). The
 * first setter builds the array via getFieldList and InitializeStruct. Getters unbox fieldList
 * directly, so each field must be assigned first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StRoomPlayer : IRemoteStruct
{
	private object[] fieldList;

	public StRoomPlayer(long roleId, string nickname, List<int> ballId, string teamId, string country, string addr, string teamName, int equipId, int picId)
	{
		this.roleId = roleId;
		this.nickname = nickname;
		this.ballId = ballId;
		this.teamId = teamId;
		this.country = country;
		this.addr = addr;
		this.teamName = teamName;
		this.equipId = equipId;
		this.picId = picId;
	}

	public StRoomPlayer()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[9];
		fieldList[0] = "long";
		fieldList[1] = "string";
		fieldList[2] = "Array.int";
		fieldList[3] = "string";
		fieldList[4] = "string";
		fieldList[5] = "string";
		fieldList[6] = "string";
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

	/// <summary>
	/// Returns null for every index, including the ballId slot.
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

	public string nickname
	{
		get
		{
			return (string)fieldList[1];
		}
		set
		{
			getFieldList[1] = value;
		}
	}

	public List<int> ballId
	{
		get
		{
			// Until ballId is set, its slot holds the string "Array.int" and this cast throws
			// InvalidCastException. The setter stores the caller's list by reference.
			return (List<int>)fieldList[2];
		}
		set
		{
			getFieldList[2] = value;
		}
	}

	public string teamId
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

	public string country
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

	public string addr
	{
		get
		{
			return (string)fieldList[5];
		}
		set
		{
			getFieldList[5] = value;
		}
	}

	public string teamName
	{
		get
		{
			return (string)fieldList[6];
		}
		set
		{
			getFieldList[6] = value;
		}
	}

	public int equipId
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

	public int picId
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
