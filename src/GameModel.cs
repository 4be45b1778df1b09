using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's model. Its Awake loads the player's progress from the save file and the game's
/// tables (ranks, objectives, weapons and power-ups).
/// </summary>
public class GameModel : MonoBehaviour {

	public static GameModel instance;
	public static bool isTestMode = false;
	public const string SAVE_FILE_NAME = "SaveFile.xml";

	public PlayerInfo		playerInfo;
	public StatsHandler		statsHandler;
	public ServerVars		serverVars;
	public IAPHandler		iAPHandler;

	private Dictionary<ObjectiveID, ObjectiveInfo>	allObjectiveInfo;
	private Dictionary<WeaponID, WeaponInfo>		allWeaponInfo;
	private PowerUpInfo[]							allPowerUpInfo;
	// Game time is counted from here to the next UpdateTotalGameTime
	private System.DateTime							lastGameTimeUpdate;

	void Awake () {
		instance = this;
		statsHandler = new StatsHandler();
		serverVars = new ServerVars();
		iAPHandler = new IAPHandler();

		// Unlock level and, for a level objective, the level to reach
		allObjectiveInfo = new Dictionary<ObjectiveID, ObjectiveInfo>();
		allObjectiveInfo[ObjectiveID.Objective12] = new ObjectiveInfo(5, 11);
		allObjectiveInfo[ObjectiveID.Objective29] = new ObjectiveInfo(1, 0);
		allObjectiveInfo[ObjectiveID.Objective39] = new ObjectiveInfo(5, 0);
		allObjectiveInfo[ObjectiveID.Objective41] = new ObjectiveInfo(11, 0);

		allWeaponInfo = new Dictionary<WeaponID, WeaponInfo>();
		allWeaponInfo[WeaponID.Sword] = new WeaponInfo(false);
		allWeaponInfo[WeaponID.DrumCymbal] = new WeaponInfo(false);
		allWeaponInfo[WeaponID.Chainsaw] = new WeaponInfo(true);
		allWeaponInfo[WeaponID.LaserGun] = new WeaponInfo(true);

		allPowerUpInfo = new PowerUpInfo[GHConst.POWER_UP_ID_COUNT];
		allPowerUpInfo[(int) PowerUpID.DoubleCoins] = new PowerUpInfo(PowerUpID.DoubleCoins, 20, false,
				new string[] { "Double Coins" }, new string[] { "Earn twice the coins" }, System.TimeSpan.FromMinutes(30));
		allPowerUpInfo[(int) PowerUpID.DoubleXP] = new PowerUpInfo(PowerUpID.DoubleXP, 20, false,
				new string[] { "Double XP" }, new string[] { "Earn twice the XP" }, System.TimeSpan.FromMinutes(30));
		allPowerUpInfo[(int) PowerUpID.Shield] = new PowerUpInfo(PowerUpID.Shield, 10, false,
				new string[] { "Shield" }, new string[] { "Take no damage" }, System.TimeSpan.FromMinutes(5));

		playerInfo = new PlayerInfo(LoadSaveFile());
		playerInfo.SetAllRankInfoByGameModel(LoadAllRankInfo());
		playerInfo.InitCustomBoss();
		UnlockLvlObjective();
		lastGameTimeUpdate = System.DateTime.Now;
	}

	// Reads the save file from the data folder; a new player has none
	private SaveFile LoadSaveFile () {
		string tPath = System.IO.Path.Combine(Application.persistentDataPath, SAVE_FILE_NAME);
		if (!System.IO.File.Exists(tPath)) {
			Debug.Log("No save file at " + tPath + ": new player");
			return new SaveFile();
		}
		Debug.Log("Loading save file " + tPath);
		using (System.IO.Stream tStream = System.IO.File.OpenRead(tPath)) {
			return (SaveFile) new System.Xml.Serialization.XmlSerializer(typeof(SaveFile)).Deserialize(tStream);
		}
	}

	// Reads the rank table shipped with the game, one level a line after the header
	private Dictionary<int, RankInfo> LoadAllRankInfo () {
		Dictionary<int, RankInfo> tAllRankInfo = new Dictionary<int, RankInfo>();
		using (System.IO.StreamReader tReader = new System.IO.StreamReader(typeof(RankInfo).Assembly.GetManifestResourceStream("RankInfo.txt"))) {
			tReader.ReadLine();
			string tLine;
			while ((tLine = tReader.ReadLine()) != null) {
				string[] tValues = tLine.Split(',');
				tAllRankInfo[int.Parse(tValues[0])] = new RankInfo(int.Parse(tValues[1]), int.Parse(tValues[2]), tValues[3], tValues[4]);
			}
		}
		return tAllRankInfo;
	}

	// The build's rating: not rated R
	public static bool IsRatedR () {
		return false;
	}

	public System.DateTime GetCurrentDateTime () {
		return System.DateTime.Now + playerInfo.deviceTimeOffset;
	}

	public void UpdateTotalGameTime () {
		System.DateTime tNow = System.DateTime.Now;
		playerInfo.IncrementTotalGameTime(tNow - lastGameTimeUpdate);
		lastGameTimeUpdate = tNow;
	}

	public ObjectiveInfo GetObjectiveInfo (ObjectiveID iObjectiveID) {
		return allObjectiveInfo[iObjectiveID];
	}

	public void CompleteObjective (ObjectiveID iObjectiveID) {
		allObjectiveInfo[iObjectiveID].objectiveState = ObjectiveState.Completed;
		playerInfo.IncrementObjectiveCount();
	}

	// Shows the locked objectives whose unlock level the player has reached
	public void UnlockLvlObjective () {
		foreach (ObjectiveInfo tObjectiveInfo in allObjectiveInfo.Values) {
			if (tObjectiveInfo.objectiveState == ObjectiveState.Locked && playerInfo.level >= tObjectiveInfo.unlockLevel)
				tObjectiveInfo.objectiveState = ObjectiveState.Showing;
		}
	}

	// Completes the showing level objectives whose level the player has reached
	public void CompleteLvlObjective () {
		foreach (KeyValuePair<ObjectiveID, ObjectiveInfo> tPair in allObjectiveInfo) {
			if (tPair.Value.objectiveState == ObjectiveState.Showing && tPair.Value.levelToReach > 0 && playerInfo.level >= tPair.Value.levelToReach)
				CompleteObjective(tPair.Key);
		}
	}

	public WeaponInfo GetWeaponInfo (WeaponID iWeaponID) {
		return allWeaponInfo[iWeaponID];
	}

	public PowerUpInfo GetPowerUpInfo (PowerUpID iPowerUpID) {
		return allPowerUpInfo[(int) iPowerUpID];
	}
}
