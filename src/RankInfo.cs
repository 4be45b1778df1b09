/// <summary>
/// One level of the rank table (RankInfo.txt): the XP to level up, the diamonds rewarded for
/// reaching it, and its rank title and grade.
/// </summary>
public class RankInfo {

	public float	xpToLevelUp		{ get; private set; }
	public int		rewardDiamonds	{ get; private set; }
	private string	rankTitle;
	private string	rankGrade;

	public RankInfo (float iXPToLevelUp, int iRewardDiamonds, string iRankTitle, string iRankGrade) {
		xpToLevelUp = iXPToLevelUp;
		rewardDiamonds = iRewardDiamonds;
		rankTitle = iRankTitle;
		rankGrade = iRankGrade;
	}

	public string GetRankTitle () {
		return rankTitle;
	}

	public string GetFullRankTitle () {
		return rankTitle + " " + rankGrade;
	}
}
