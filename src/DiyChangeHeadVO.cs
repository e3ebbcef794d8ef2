/*
 * Pairs a file id with a selection flag, and Parse wraps an id while leaving isSelect false.
 */
using System;

public class DiyChangeHeadVO
{
	public bool isSelect;

	public String fileId = String.Empty;

	public DiyChangeHeadVO()
	{
	}
	public static DiyChangeHeadVO Parse(String fileId)
	{
		DiyChangeHeadVO vo = new DiyChangeHeadVO ();
		vo.fileId = fileId;
		return vo;
	}
}
