/*
 * Holds id (long), title and content (strings), attachment (List<StItem>) and isReceive (int) in
 * slots 0 to 4 of a lazily built object array. The attachment slot starts as an empty List<StItem>
 * rather than a type-name string, so once the array exists it reads as an empty list before being
 * set. CreateListValueST gives a new StItem for property index 3, the attachment slot, and null
 * for any other index.
 */
using System.Collections.Generic;
using UnityEngine;

public class StMailInfo : IRemoteStruct
{
	private object[] fieldList;

	public StMailInfo(long id, string title, string content, List<StItem> attachment, int isReceive)
	{
		this.id = id;
		this.title = title;
		this.content = content;
		this.attachment = attachment;
		this.isReceive = isReceive;
	}

	public StMailInfo()
	{
	}

	public void InitializeStruct()
	{
		fieldList = new object[5];
		fieldList[0] = "long";
		fieldList[1] = "string";
		fieldList[2] = "string";
		// The attachment setter replaces this list with the caller's reference rather than copying
		// items into it.
		fieldList[3] = new List<StItem>();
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

	public IRemoteStruct CreateListValueST(int propIdx)
	{
		switch (propIdx)
		{
		case 3:
			return new StItem();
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

	public string content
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

	public List<StItem> attachment
	{
		get
		{
			return (List<StItem>)fieldList[3];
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
}
