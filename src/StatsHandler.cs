using UnityEngine;

/// <summary>
/// The player's stats. The Flurry analytics service is not rebuilt: its events are written to the log.
/// </summary>
public class StatsHandler {

	public float diamondSpentTotal { get; private set; }

	public void IncrementDiamondSpentTotal (float iDiamonds) {
		diamondSpentTotal += iDiamonds;
	}

	public void LogFlurryLevelUp (int iLevel) {
		Debug.Log("Flurry: LevelUp level=" + iLevel);
	}

	public void LogFlurryKillCount (int iKillCount) {
		Debug.Log("Flurry: KillCount count=" + iKillCount);
	}
}
