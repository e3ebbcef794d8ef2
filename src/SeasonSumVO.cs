/*
 * Plain holder for previous and new season score and duanwei plus a reward list, with no parsing
 * logic.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeasonSumVO
{
	public int preSeasonScore;
	public int preDuanwei;

	public int newSeasonScore;
	public int newDuanwei;

	public List<RewardDropVO> dropList = new List<RewardDropVO>();

	public SeasonSumVO()
	{

	}

}
