/*
 * Holds one head id in one of two fields, leaves the other empty, and keeps a selection flag.
 */
using System;

public class HeadVO
{
	public bool isSelect;

	public	String mm_headId = String.Empty;

	public	String diypicId = String.Empty;

	public HeadVO()
	{
	}

	public static HeadVO Parse(String headId,int type)
	{
		HeadVO vo = new HeadVO ();
		// Type 0 fills mm_headId, and any other type, such as 1 or -1, fills diypicId.
		if (type == 0) {
			vo.mm_headId = headId;
			vo.diypicId = String.Empty;
		} else {
			vo.diypicId = headId;
			vo.mm_headId = String.Empty;
		}
		vo.isSelect = false;
		return vo;
	}
}
