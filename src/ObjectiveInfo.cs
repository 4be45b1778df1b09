/// <summary>
/// An objective's state and progress. It shows once the player reaches unlockLevel; a level
/// objective (levelToReach above zero) completes once the player reaches levelToReach.
/// </summary>
public class ObjectiveInfo {

	public ObjectiveState	objectiveState;
	public int				objectiveCompleteCount;
	public int				unlockLevel			{ get; private set; }
	public int				levelToReach		{ get; private set; }

	public ObjectiveInfo (int iUnlockLevel, int iLevelToReach) {
		unlockLevel = iUnlockLevel;
		levelToReach = iLevelToReach;
	}
}
