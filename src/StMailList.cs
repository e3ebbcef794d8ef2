/*
 * Stores id (long), title (string), isOpen, isAttachment and isReceive (ints) and createTime
 * (long) at indexes 0 to 5 of an object array. The array is created on the first set, through
 * getFieldList and InitializeStruct, and each slot holds its type name until written. Getters
 * unbox fieldList directly, so every field must be set first.
 */
using UnityEngine;

public class StMailList : IRemoteStruct
{
	private object[] fieldList;

	public StMailList(long id, string title, int isOpen, int isAttachment, int isReceive, long createTime)
	{
		this.id = id;
		this.title = title;
		this.isOpen = isOpen;
		this.isAttachment = isAttachment;
		this.isReceive = isReceive;
		this.createTime = createTime;
	}

	public StMailList()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[6];
		fieldList[0] = "long";
		fieldList[1] = "string";
		fieldList[2] = "int";
		fieldList[3] = "int";
		fieldList[4] = "int";
		fieldList[5] = "long";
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

	public long id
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

	public string title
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

	public int isOpen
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

	public int isAttachment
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

	public int isReceive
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

	public long createTime
	{
		get
		{
			// The setter's long parameter stores a boxed long, but an int put in through
			// getFieldList would fail to unbox here.
			return (long)fieldList[5];
		}
		set
		{
			getFieldList[5] = value;
		}
	}
}
