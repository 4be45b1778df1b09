/*
 * Holds one player's saved progress and counters in memory. The constructor copies each value from
 * a SaveFile, and the other methods change them during play, mostly through private setters.
 * Level, XP and rank lookups all go through allRankInfo, a level-keyed dictionary that
 * SetAllRankInfoByGameModel must fill before AddXP or any rank or XP getter runs. Leveling up and
 * upgrading weapons recompute the multiplier, and listeners hear of XP and multiplier changes
 * through two static delegates shared by every instance. Many methods also reach
 * GameModel.instance for server variables, objectives, stats logging and the current time.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInfo {
	// Delegate objects for update its XP and Multiplier
	public delegate void UpdateXPDelegate(float iXP, string OldRank, bool iHasLeveledUp, bool iHasNewRank);
	/// <summary>
	/// Static, so one subscriber list serves every PlayerInfo instance; AddXP invokes it only when
	/// it is non-null.
	/// </summary>
	public static UpdateXPDelegate	updateXPDelegate;
	
	public delegate void UpdateMultiplierDelegate(double newMultiplier, int newMultiplierAsInt);
	/// <summary>
	/// Invoked by RecalculateMultipier, which the constructor also calls, so a listener set before
	/// loading is told the starting multiplier.
	/// </summary>
	public static UpdateMultiplierDelegate	updateMultiplierDelegate;		
	// COUNTERS
	public int 							inGameFreeRewardShowCount 								{ get; set; }
	public int							inGameFreeRewardIgnoreCount 							{ get; set; }
	public int							battleRunAdCount;
	// IDENTITY
	public string						GHID													{ get; set; }
	public string						playerName												{ get; set; }
	
	// GAME
	public System.TimeSpan				deviceTimeOffset										{ get; set; }
	/// <summary>
	/// Progress inside the current level, not a lifetime total: AddXP subtracts the level's
	/// threshold when the player levels up.
	/// </summary>
	public float						xp 														{ get; private set; }
	public int							level													{ get; private set; }		
	/// <summary>
	/// Backed by coinsValue; from outside, only AddCoins and SetCoins change it.
	/// </summary>
	public float						coins {
		get {
			return coinsValue;
		}
		private set {
			coinsValue = value;
		}
	}		
	/// <summary>
	/// Backed by diamondsValue; from outside, only AddDiamonds and SetDiamonds change it.
	/// </summary>
	public float						diamonds {
		get {
			return diamondsValue;
		}
		private set {
			diamondsValue = value;
		}
	}
	public int							revives 												{ get; private set; }
	private bool						isHacker;
	public bool							workshopUnlocked										{ get; set; }
	public int							saveCount;

	/// <summary>
	/// Indexed by (int)BossID, so the array must be at least as long as the enum's values reach; it
	/// is the array taken from the save file.
	/// </summary>
	public int[] 						bossDieCount											{ get; private set; }
	public int							totalKillCount											{ get; private set; }
	public bool							isLowHealingRate 										{ get; private set; }
	public StageID						lastSelectedStage										{ get; set; }
	public bool							lastSelectedMap											{ get; set; }
	public BossID						lastSelectedBoss										{ get; set; }
	public string						lastSavedVersion										{ get; private set; }
	public bool							needToPromptRate;
	public int							ratePromtCountLeft;
	public WeaponID						lastSelectedWeapon										{ get; set; }
	/// <summary>
	/// Grown by IncrementTotalGameTime and read through UpdateAndGetTotalGameTime.
	/// </summary>
	private System.TimeSpan				totalGameTime											{ get; set; }

	// PIRATE STORE
	public int							pirateTokens											{ get; private set; }
	public int							freePirateContinueLeft									{ get; set; }
	public System.DateTime				lastPromotionCollectedDateTime							{ get; set; }

	// BACKUP SAVE DATA
	public string						backupIAPProductIdentifier;
	public string						backupIAPBase64EncodedTransactionReceipt;

	// TIME
	public string						deviceID												{ get; private set; }
	public System.DateTime				lastConnectToGHServerTime								{ get; private set; }
	public System.DateTime				lastStatsSubmissionTime									{ get; private set; }
	public bool							needToUpdateInstalledDateTimeFromServer;
	public System.DateTime				lastSavedDateTime										{ get; private set; }
	
	// FREE COINS
	public int							tapJoyComShownCount										{ get; set; }
	// FREE DIAMONDS
	public string						pushNotificationToken									{ get; private set; }
	public int[]						freeCoinTaskLeft										{ get; private set; }
	public FreeCoinsTaskType			currentFreeCoinsTaskType								{ get; set; }
	public bool 						needToRewardFreeCoinTaskOnStartUp						{ get; set; }
	public int							freeDiamondsTaskLeft									{ get; set; }
	public bool							needToRewardFreeDiamondTaskOnStartUp					{ get; set; }
	// FREE DAILY REWARD
	public System.DateTime 				lastDailyRewardReceivedTime								{ get; set; }
	// FREE PIRATE TOKENS
	public System.DateTime				freePirateTokenUsedTime									{ get; set; }
	public bool							isPirateTokenTimeRunning								{ get; set; }

	// DEVICE
	public string						installedVersion 										{ get; set; }
	public System.DateTime 				installedDateTime 										{ get; private set; }
	private bool						boughtDuringPaidPeriod;
	public bool							isFirstDayPlaying 										{ get; private set; }
	public bool							isJailBroken 											{ get; private set; }
	
	// STATS
	public int							stagesUnlocked											{ get; private set; }
	public int							objectivesCompleted										{ get; private set; }
	public int							totalWeaponsBought										{ get; private set; }
	public int							totalWeaponsUpgraded									{ get; private set; }
	public int							totalWeaponPartCollected								{ get; private set; }
	public int							totalAssembleWeaponCount								{ get; private set; }
	public int							coinWeaponsBought										{ get; private set; }
	public int							uniqueWeaponsBought										{ get; private set; }
	public int							coinWeaponsUpgraded										{ get; private set; }
	public int							uniqueWeaponsUpgraded									{ get; private set; }
	public int							weaponsSpedUp											{ get; private set; }
	public float						coinsSpentCoinWeaponUpgrade								{ get; private set; }
	public float						coinsSpentUniqueWeaponUpgrade							{ get; private set; }
	public IAPItem[]					purchasedIAPType										{ get; set; }
	public System.TimeSpan[] 			purchasedIAPPlayTime									{ get; set; }
	public int[]						purchasedIAPLevel										{ get; set; }
	public int 							totalIAPBought											{ get; set; }
	public float 						totalIAPSpendingInUSD									{ get; set; }
	public float 						totalIAPSpending										{ get; set; }
	
	// Custom Boss
	public BossID						customBossCostume 										{ get; private set; }
	public string						customBossName											{ get; private set; }
	public Texture2D					customBossFace											{ get; private set; }
	public string						CUSTOM_FACE_PATH										{ get; private set; }
	public string						CUSTOM_FACE_PATH_UNCROP									{ get; private set; }
	public int							customBossFaceSize										{ get; private set; }

	// DROP ITEMS
	public float						dropItemTimer 											{ get; private set; }
	/// <summary>
	/// Kills left on the drop countdown; each IncrementBossDieCount lowers it by one.
	/// </summary>
	public int							dropItemKillCounter 									{ get; private set; }

	// MULTIPLIER
	public double						multiplier												{ get; private set; }
	private float						coinsValue;
	private float						diamondsValue;
	/// <summary>
	/// Keyed by level and empty until SetAllRankInfoByGameModel runs; Dictionary's indexer throws
	/// KeyNotFoundException for any level without an entry.
	/// </summary>
	private Dictionary<int,RankInfo>	allRankInfo												= new Dictionary<int, RankInfo>();
	/// <summary>
	/// These three mirror the objectiveCompleteCount values read in IncrementBossDieCount for
	/// objectives 29, 39 and 41, in that order.
	/// </summary>
	private int							ObjectiveKillCount1;
	private int							ObjectiveKillCount2;
	private int							ObjectiveKillCount3;
	/// <summary>
	/// Copies the save file field by field; arrays and other reference types are shared with
	/// iSaveFile, not copied.
	/// </summary>
	public PlayerInfo (SaveFile iSaveFile) {
		// COUNTERS
		inGameFreeRewardShowCount = iSaveFile.inGameFreeRewardShowCount;
		inGameFreeRewardIgnoreCount = iSaveFile.inGameFreeRewardIgnoreCount;
		battleRunAdCount = iSaveFile.battleRunAdCount;
		// IDENTITY
		GHID = iSaveFile.GHID;
		playerName = iSaveFile.playerName;
		
		// GAME
		deviceTimeOffset = iSaveFile.deviceTimeOffset;
		xp = iSaveFile.xp;
		level = iSaveFile.level;
		coins = iSaveFile.coins;
		diamonds = iSaveFile.diamonds;
		revives = iSaveFile.revives;
		workshopUnlocked = iSaveFile.workshopUnlocked;
		saveCount = iSaveFile.saveCount;
		needToPromptRate = iSaveFile.needToPromptRate;
		ratePromtCountLeft = iSaveFile.ratePromtCountLeft;
		bossDieCount = iSaveFile.bossDieCount;
		totalKillCount = iSaveFile.totalKillCount;
		isLowHealingRate = iSaveFile.isLowHealingRate;
		lastSavedVersion = iSaveFile.lastSavedVersion;
		totalGameTime = iSaveFile.totalGameTime;
		dropItemTimer = iSaveFile.dropItemTimer;
		dropItemKillCounter = iSaveFile.dropItemKillCounter;

		// PIRATE STORE
		pirateTokens = iSaveFile.pirateTokens;
		freePirateContinueLeft = iSaveFile.freePirateContinueLeft;
		lastPromotionCollectedDateTime = iSaveFile.lastPromotionCollectedDateTime;

		// LAST SELECTED
		lastSelectedWeapon = iSaveFile.lastSelectedWeapon;
		lastSelectedStage = iSaveFile.lastSelectedStage;
		lastSelectedMap = iSaveFile.lastSelectedMap;
		lastSelectedBoss = iSaveFile.lastSelectedBoss;

		// BACKUP SAVE DATA
		backupIAPProductIdentifier = iSaveFile.backupIAPProductIdentifier;
		backupIAPBase64EncodedTransactionReceipt = iSaveFile.backupIAPBase64EncodedTransactionReceipt;
		
		// TIME
		deviceID = iSaveFile.deviceID;
		totalIAPSpending = iSaveFile.totalIAPSpending;
		lastConnectToGHServerTime = iSaveFile.lastConnectToGHServerTime;
		lastStatsSubmissionTime = iSaveFile.lastStatsSubmissionTime;
		lastSavedDateTime = iSaveFile.lastSavedDateTime;

		// FREE COINS
		tapJoyComShownCount = iSaveFile.tapJoyComShownCount;
		// FREE DIAMONDS
		pushNotificationToken = iSaveFile.pushNotificationToken;
		freeCoinTaskLeft = iSaveFile.freeCoinTaskLeft;
		currentFreeCoinsTaskType = iSaveFile.currentFreeCoinsTaskType;
		needToRewardFreeCoinTaskOnStartUp = iSaveFile.needToRewardFreeCoinTaskOnStartUp;
		freeDiamondsTaskLeft = iSaveFile.freeDiamondsTaskLeft;
		needToRewardFreeDiamondTaskOnStartUp = iSaveFile.needToRewardFreeDiamondTaskOnStartUp;
		lastDailyRewardReceivedTime = iSaveFile.lastDailyRewardReceivedTime;
		freePirateTokenUsedTime = iSaveFile.freePirateTokenUsedTime;
		isPirateTokenTimeRunning = iSaveFile.isPirateTokenTimeRunning;

		// DEVICE
		installedVersion = iSaveFile.installedVersion;
		installedDateTime = iSaveFile.installedDateTime;
		needToUpdateInstalledDateTimeFromServer = iSaveFile.needToUpdateInstalledDateTimeFromServer;
		isFirstDayPlaying = iSaveFile.isFirstDayPlaying;
		// check the isJailBroken only for device, because this property doesn't work for Simulator
		if (Application.genuineCheckAvailable)
			isJailBroken = !Application.genuine;
		// STATS
		stagesUnlocked = iSaveFile.stagesUnlocked;
		objectivesCompleted = iSaveFile.objectivesCompleted;
		totalWeaponsBought = iSaveFile.totalWeaponsBought;
		totalWeaponsUpgraded = iSaveFile.totalWeaponsUpgraded;
		totalWeaponPartCollected = iSaveFile.totalWeaponPartCollected;
		totalAssembleWeaponCount = iSaveFile.totalAssembleWeaponCount;
		coinWeaponsBought = iSaveFile.coinWeaponsBought;
		uniqueWeaponsBought = iSaveFile.uniqueWeaponsBought;
		coinWeaponsUpgraded = iSaveFile.coinWeaponsUpgraded;
		uniqueWeaponsUpgraded = iSaveFile.uniqueWeaponsUpgraded;
		weaponsSpedUp = iSaveFile.weaponsSpedUp;
		coinsSpentCoinWeaponUpgrade = iSaveFile.coinsSpentCoinWeaponUpgrade;
		coinsSpentUniqueWeaponUpgrade = iSaveFile.coinsSpentUniqueWeaponUpgrade;
		purchasedIAPType = iSaveFile.purchasedIAPType;
		purchasedIAPPlayTime = iSaveFile.purchasedIAPPlayTime;
		purchasedIAPLevel = iSaveFile.purchasedIAPLevel;
		totalIAPBought = iSaveFile.totalIAPBought;
		totalIAPSpendingInUSD = iSaveFile.totalIAPSpendingInUSD;
		totalIAPSpending = iSaveFile.totalIAPSpending;

		// Custom Boss (iSaveFile will get null string, if the XML file doesn't has the data)
		customBossCostume = iSaveFile.customBossCostume;
		customBossName = iSaveFile.customBossName;

		// Has to follow the installedDateTime assignment, since it reads that value.
		SetIsBoughtDuringPaidPeriod();
		if (GameModel.isTestMode) {

		}

		// Runs last because the multiplier depends on level and totalWeaponsUpgraded, both loaded
		// above.
		RecalculateMultipier();
	}

	private void SetIsBoughtDuringPaidPeriod() {
		System.DateTime checkDateTime = System.DateTime.MinValue;
		// If parsing fails, TryParse sets checkDateTime to DateTime.MinValue, and then only an
		// install dated on that same day counts as bought in the paid period.
		System.DateTime.TryParse("12/08/2012", out checkDateTime);
		// Only the date parts are compared, so the time of day doesn't matter and an install on
		// the cutoff day itself counts.
		if (installedDateTime.Date <= checkDateTime.Date)
			boughtDuringPaidPeriod = true;
		else
			boughtDuringPaidPeriod = false;
	}

	/// <summary>
	/// True only when the player has reached GHConst.LEVEL_TO_BE_SHOWN_ADS, GameModel.IsRatedR() is
	/// false, no IAP has been bought and the install is after the paid-period cutoff; any one of
	/// these failing makes it false.
	/// </summary>
	public bool IsACheapPlayer() {
		bool tempReturn = true;
		if (level < GHConst.LEVEL_TO_BE_SHOWN_ADS || GameModel.IsRatedR() || totalIAPBought > 0 || boughtDuringPaidPeriod)
			tempReturn = false;

		return tempReturn;
	}

	public bool IsHacker () {
		return isHacker;
	}

	public void setIsHacker (bool iIsHacker) {
		isHacker = iIsHacker;
	}

	public void AddCoins (float iCoins) {
		coins += iCoins;
	}

	/// <summary>
	/// iDiamonds is signed, and negative values remove diamonds. Only a negative amount flagged as
	/// spending reaches the stats handler, which gets it as a positive number: -5 logs 5.
	/// </summary>
	public void AddDiamonds (float iDiamonds, bool iIsSpending) {
		diamonds += iDiamonds;
		if (iIsSpending && iDiamonds < 0) {
			// increment stats only for spending
			GameModel.instance.statsHandler.IncrementDiamondSpentTotal(-1 * iDiamonds);
		}
	}

	public void SetCoins (float iCoins) {
		coins = iCoins;
	}
	
	public void SetDiamonds (float iDiamonds) {
		diamonds = iDiamonds;
	}

	/// <summary>
	/// Moves up at most one level per call. With xp 90, a threshold of 100 and iAmount 130, newXP
	/// 220 becomes 120 at the next level even if that is past the new threshold; the rest waits for
	/// a later call.
	/// </summary>
	public void AddXP (float iAmount) {
		
		// Threshold for leaving the current level; throws when allRankInfo has no entry for it.
		float totalXPRequiredBeforeItem = 	GetTotalXPForLevel(level);

		// XP on max level should always be the total xp required
		if(level >= 60)
		{
			// At level 60 or above, XP is pinned to the current level's threshold and iAmount is
			// ignored; the delegate gets the full rank title in its OldRank slot and both flags
			// false.
			xp = totalXPRequiredBeforeItem;
			if(updateXPDelegate != null)
				updateXPDelegate(totalXPRequiredBeforeItem, GetFullRankTitle(), false, false );
			return;
			}
		
		float newXP = xp + iAmount;

		bool bHasLeveledup 	= false;
		bool bHasNewRank 	= false;
		
		// Read before any level change so the delegate can be told the rank the player had.
		string oldRank = GetRankTitle();
		// Reaching the threshold exactly also levels up, carrying 0 XP over.
		if (newXP >= totalXPRequiredBeforeItem) {
			newXP -= totalXPRequiredBeforeItem;
			level++;
			bHasLeveledup = true; 

			totalXPRequiredBeforeItem = GetTotalXPForLevel(level);

			if(bHasLeveledup)
				RecalculateMultipier();

			// set the health regen rate to none or low
			if (level <= 7)
				isLowHealingRate = true;
			else
				isLowHealingRate = false;


			// Shows banner at a certain level
			if(level >= 8) {
				// The banner loads only when the server allows it, a GameObject named HUD with a
				// HUD component exists, and no banner is already showing; this is checked again on
				// each later level-up past 7.
				if(GameModel.instance.serverVars.canDoPhoto) {
					GameObject hGO = GameObject.Find("HUD");
					if (hGO != null) {
						HUD hud = hGO.GetComponent<HUD>();
						if (hud != null) {
							if (!hud.showingBanner)
								hud.LoadBanner();
						}					
					}
				}				
			}

			// Flurry tracking current level
			GameModel.instance.statsHandler.LogFlurryLevelUp(level);
			
			// Needs entries for both the new level and the one before it; a new rank is flagged
			// when their rank titles differ.
			string currentRank = allRankInfo[level].GetRankTitle();
					
			if(currentRank != allRankInfo[level-1].GetRankTitle()){
				bHasNewRank = true;
			}

			// set need to prompt rate
			if (level == GameModel.instance.serverVars.levelToStartShowingGHAds) {
				// Set only on the level-up that lands exactly on the server's level, and never
				// cleared here.
				needToPromptRate = true;
			}
			// Both objective calls run on every level-up, after level has changed.
			GameModel.instance.UnlockLvlObjective();
			GameModel.instance.CompleteLvlObjective();
		}
		xp = newXP;
		
		// Not raised when oldRank is null, even if the level changed.
		if(updateXPDelegate != null && oldRank != null)
			updateXPDelegate(xp, oldRank, bHasLeveledup, bHasNewRank );		
	}

	/// <summary>
	/// Returns the XP needed to leave iLevel; throws when allRankInfo has no entry for it.
	/// </summary>
	private float GetTotalXPForLevel (int iLevel) {
		
		return allRankInfo[iLevel].xpToLevelUp;
	}
	
	public void SetGHID (string iGHID) {
		GHID = iGHID;
	}

	/// <summary>
	/// Calls GameModel.UpdateTotalGameTime before reading totalGameTime, so any update it makes is
	/// in the returned value.
	/// </summary>
	public System.TimeSpan UpdateAndGetTotalGameTime () {
		GameModel.instance.UpdateTotalGameTime();
		return totalGameTime;
	}

	/// <summary>
	/// Play time also runs down the drop timer in seconds: 90 seconds of play lowers dropItemTimer
	/// by 90.
	/// </summary>
	public void IncrementTotalGameTime (System.TimeSpan iTimeSpan) {
		totalGameTime += iTimeSpan;
		dropItemTimer -= (float)iTimeSpan.TotalSeconds;
	}

	public void IncrementTotalWeaponPartCollected () {
		totalWeaponPartCollected ++;
	}

	public void IncrementTotalAssembleWeaponCount () {
		totalAssembleWeaponCount ++;
	}

	public int GetBossDieCount (BossID iBossID) {
		// Throws IndexOutOfRangeException when the enum value falls outside the array.
		return bossDieCount[(int)iBossID];
	}

	public void SetBossDieCount (BossID iBossID, int iDieCount) {
		bossDieCount[(int)iBossID] = iDieCount;
	}

	public void SetBossDieCount (int[] iBossDieCount) {
		// Copies one entry for each BossID name, so both arrays need at least that many elements;
		// the existing array is filled in place.
		int totalBossCount = System.Enum.GetNames(typeof(BossID)).Length;
		for (int i = 0; i < totalBossCount; i++) {
			bossDieCount[i] = iBossDieCount[i];
		}
	}

	/// <summary>
	/// Each kill brings a drop nearer in two ways: dropItemKillCounter goes down by one and
	/// dropItemTimer by the server's timeDecreasedByKill. Both can drop below zero until
	/// ResetDropItemCounters runs.
	/// </summary>
	public void IncrementBossDieCount (BossID iBossID) {
		dropItemKillCounter --;
		dropItemTimer -= GameModel.instance.serverVars.timeDecreasedByKill;
		
		bossDieCount[(int)iBossID] ++;
		totalKillCount ++;
		//Objective 29 - Defeat 10 enemies
		if(GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective29).objectiveState == ObjectiveState.Showing){
			GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective29).objectiveCompleteCount++;
			ObjectiveKillCount1 = GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective29).objectiveCompleteCount;
			Debug.Log( "Kills For Objective 29 : " +  ObjectiveKillCount1);
			if( ObjectiveKillCount1 >= 10 ){
				GameModel.instance.CompleteObjective(ObjectiveID.Objective29);
				ObjectiveKillCount1 = 0;
				}
			}
		//Objective 39 - Defeat 20 enemies
		if(GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective39).objectiveState == ObjectiveState.Showing){
			GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective39).objectiveCompleteCount++;
			ObjectiveKillCount2 = GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective39).objectiveCompleteCount;
			Debug.Log( "Kills For Objective 39 : " +  ObjectiveKillCount2);
			if( ObjectiveKillCount2 >= 20 ){
				GameModel.instance.CompleteObjective(ObjectiveID.Objective39);
				ObjectiveKillCount2 = 0;
			}
		}
		//Objective 41 - Defeat 30 enemies
		if(GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective41).objectiveState == ObjectiveState.Showing){
			GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective41).objectiveCompleteCount++;
			ObjectiveKillCount3 = GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective41).objectiveCompleteCount;
			Debug.Log( "Kills For Objective 41 : " +  ObjectiveKillCount3);
			if( ObjectiveKillCount3 >= 30 ){
				GameModel.instance.CompleteObjective(ObjectiveID.Objective41);
				ObjectiveKillCount3 = 0;
			}
		}
		//Kill Counter with ID
		GameModel.instance.statsHandler.LogFlurryKillCount(totalKillCount);
	}

	/// <summary>
	/// Restarts both drop countdowns from the server's maximums.
	/// </summary>
	public void ResetDropItemCounters () {
		dropItemTimer = GameModel.instance.serverVars.maxDropItemTime;
		dropItemKillCounter = GameModel.instance.serverVars.maxDropItemKillCount;
	}

	public void IncrementPirateTokens (int iCount) {
		pirateTokens += iCount;
		Debug.Log("Total pirate tokens:" + pirateTokens);
	}

	public void DecrementPirateTokens () {
		pirateTokens --;
		// The free-token timer starts only on the step that lands exactly on zero and only if it
		// isn't already running; the start time comes from GameModel's clock.
		if (pirateTokens == 0 && !isPirateTokenTimeRunning) {
			isPirateTokenTimeRunning = true;
			freePirateTokenUsedTime = GameModel.instance.GetCurrentDateTime();
		}
	}

	public void DecrementFreePirateContinueLeft () {
		freePirateContinueLeft --;
		// Clamped back to 0 with an error log, so a call with none left leaves the count at 0.
		if (freePirateContinueLeft < 0) {
			Debug.LogError("CALVIRA:Exception found: free pirate continue token left is < 0");
			freePirateContinueLeft = 0;
		}
	}

	public void SetLastPromotionCollectedDateTime (System.DateTime iDateTime) {
		lastPromotionCollectedDateTime = iDateTime;
	}

	public void IncrementRevives (int iCount) {
		revives += iCount;
	}

	public void DecrementRevives () {
		revives --;
	}

	public void UpdateDeviceTimeOffset (System.TimeSpan iTimeOffset) {
		deviceTimeOffset = iTimeOffset;
	}

	public void SetDeviceID (string iDeviceID) {
		deviceID = iDeviceID;
	}

	public void IncrementIAPBought (IAPItem iIAPItem, float iCost) {

		// Details are written only while totalIAPBought is below purchasedIAPType's length, and
		// purchasedIAPPlayTime and purchasedIAPLevel must be at least as long. Once the arrays are
		// full, the count and totals keep growing but no details are kept.
		if (totalIAPBought < purchasedIAPType.Length) {
			purchasedIAPType[totalIAPBought] = iIAPItem;
			purchasedIAPPlayTime[totalIAPBought] = GameModel.instance.playerInfo.UpdateAndGetTotalGameTime();
			purchasedIAPLevel[totalIAPBought] = GameModel.instance.playerInfo.level;
		}
		totalIAPBought ++;
		// iCost is added as given, while the USD total uses the IAP handler's price for the item.
		totalIAPSpending += iCost;
		totalIAPSpendingInUSD += GameModel.instance.iAPHandler.GetIAPCostInUSD(iIAPItem);
	}

	// Stats
	public void IncrementStageUnlockCount () {
		GameModel.instance.playerInfo.stagesUnlocked ++;
	}
	
	public void IncrementObjectiveCount () {
		objectivesCompleted ++;
	}
	
	/// <summary>
	/// A weapon counts as unique when its info says it requires parts, and otherwise as a coin
	/// weapon; the total grows either way.
	/// </summary>
	public void IncrementWeaponUnlock (WeaponID iWeaponID) {
		bool requiresParts = GameModel.instance.GetWeaponInfo(iWeaponID).requiresParts;
		totalWeaponsBought ++;
		if (requiresParts)
			uniqueWeaponsBought ++;
		else
			coinWeaponsBought ++;
	}
	
	public void IncrementWeaponUpgrade (WeaponID iWeaponID, float iCost) {
		bool requiresParts = GameModel.instance.GetWeaponInfo(iWeaponID).requiresParts;
		totalWeaponsUpgraded ++;
		if (requiresParts) {
			uniqueWeaponsUpgraded ++;	
			coinsSpentUniqueWeaponUpgrade += iCost;
		}
		else {
			coinWeaponsUpgraded ++;
			coinsSpentCoinWeaponUpgrade += iCost;
		}
		// Each upgrade adds 1% to the multiplier: at level 15 with 3 upgrades it is 1.0 + 0.05 +
		// 0.03 = 1.08.
		RecalculateMultipier();
	}

	public void IncrementWeaponsSpedUp () {
		weaponsSpedUp ++;
	}

	public void SetPushNotificationToken (string iPushNotificationToken) {
		pushNotificationToken = iPushNotificationToken;
	}

	public void SetInstalledDateTime (System.DateTime iNewInstalledDateTime) {
		installedDateTime = iNewInstalledDateTime;
		// Recomputes the paid-period flag because it depends on the install date.
		SetIsBoughtDuringPaidPeriod();
	}

	public void SetFreePirateTokenUsedTime (System.DateTime iFreePirateTokenUsedTime) {
		freePirateTokenUsedTime = iFreePirateTokenUsedTime;
	}

	public void SetIsFirstDayPlaying (bool iIsFirstDayPlaying) {
		isFirstDayPlaying = iIsFirstDayPlaying;
	}

	public void SetLastConnectToGHServerTime (System.DateTime iTime) {
		lastConnectToGHServerTime = iTime;
	}

	public void SetLastStatsSubmissionTime (System.DateTime iTime) {
		lastStatsSubmissionTime = iTime;
	}

	// Get the current XP total
	public float GetCurrentXPTotal(){
		// The current level's threshold, the same value AddXP compares against.
		return allRankInfo[level].xpToLevelUp;
	}
	
	// Get the current rank title
	public string GetRankTitle () {
		// Looked up by the current level, so calling it before SetAllRankInfoByGameModel throws.
		return allRankInfo[level].GetRankTitle();
	}
	
	// Method to get the rank title by iLevel
	public string GetRankTitle (int iLevel) {
			return allRankInfo[iLevel].GetRankTitle();
	}

	// Get the current full rank title for player
	public string GetFullRankTitle () {
		return allRankInfo[level].GetFullRankTitle();
	}
	
	// Get the current full rank title by level
	public string GetFullRankTitle (int iLevel) {
		return allRankInfo[iLevel].GetFullRankTitle();
	}
	
	// Method to set allRankInfo data with Dictionary type
	public void SetAllRankInfoByGameModel(Dictionary<int, RankInfo> iAllRankInfo){
		// Keeps the given dictionary itself, so later changes to it show up here.
		allRankInfo = iAllRankInfo;
	}
	
	// Method to get iLevel RankInfo
	public RankInfo GetRankInfo(int iLevel){
		return allRankInfo[iLevel];
	}
	
	// Method to get the level up reward by level
	public int GetLevelUpReward(int iLevel){
		return allRankInfo[iLevel].rewardDiamonds;
	}

	// Recalculate the current multiplier and set to multiplier for future uses
	private void RecalculateMultipier () {
		// Each player by default will have 100% (1.0) multiplier
		double tempMultiplier = 1.0;
		
		// Increment tempMultiplier 1% for each level above 10
		if (level > 10)
			tempMultiplier += (level - 10) * 0.01;
		
		// Increment tempMultiplier 1% for each weapon upgraded
		tempMultiplier += totalWeaponsUpgraded * 0.01;
		
		// Set it to the Get only property
		multiplier = tempMultiplier;
		
		// Notify the delegate object if set
		if (updateMultiplierDelegate != null)
			updateMultiplierDelegate(multiplier, GetMultiplierAsInt());
	}
	
	// Convert its current multiplier double value to a percentage above 100 as Int
	// i.e. if multipler = 1.014 => GetMultiplierAsInt() = 1; if multipler = 0.9996 => GetMultiplierAsInt() = 0;
	public int GetMultiplierAsInt () {
		// The int cast truncates toward zero, once the rounding drops the floating-point error of
		// the 1% steps (1.13 * 100 - 100 is 12.99...).
		return (int) System.Math.Round(multiplier * 100 - 100, 6);
	}

	public void InitCustomBoss () {
		// Sets paths inside the app's persistent data folder only; no file is read or written
		// here.
		CUSTOM_FACE_PATH = System.IO.Path.Combine(Application.persistentDataPath, "CustomBoss.png");
		// Always make a copy for this, because the CUSTOM_FACE_PATH will get overwrite if the player selecting new image
		CUSTOM_FACE_PATH_UNCROP = System.IO.Path.Combine(Application.persistentDataPath, "CustomBossUncrop.png");		
		customBossFaceSize = 256;
		// Cleared so an earlier texture isn't kept; SetCustomFace supplies a new one.
		customBossFace = null;
	}

	// Set custom boss name
	public void SetCustomBossName (string iBossName) {
		customBossName = iBossName;
	}

	// Set custom boss costume
	public void SetCustomBossCostume (BossID iBossID) {
		customBossCostume = iBossID;
	}

	// Set custom image for the boss face
	public void SetCustomFace (Texture2D iBossFace) {
		customBossFace = iBossFace;
	}
	
}
