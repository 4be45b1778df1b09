/// <summary>
/// The player's saved progress, read from XML by GameModel. A new SaveFile holds a new player's
/// values; the fields that a save file holds replace them.
/// </summary>
public class SaveFile {
	// Room for the details of the first purchases
	public const int PURCHASED_IAP_DETAIL_COUNT = 5;

	// COUNTERS
	public int							inGameFreeRewardShowCount;
	public int							inGameFreeRewardIgnoreCount;
	public int							battleRunAdCount;
	// IDENTITY
	public string						GHID;
	public string						playerName;

	// GAME
	public System.TimeSpan				deviceTimeOffset;
	public float						xp;
	/// <summary>
	/// A new player's level; when the XML has no &lt;level&gt; element the serializer leaves this
	/// initial value, so a new player starts at level 1.
	/// </summary>
	public int							level							= 1;
	public float						coins;
	public float						diamonds;
	public int							revives;
	public bool							workshopUnlocked;
	public int							saveCount;
	public bool							needToPromptRate;
	public int							ratePromtCountLeft;
	/// <summary>
	/// One kill count per BossID, indexed by the enum's value; the test save file's four
	/// &lt;int&gt; items fill Pirate, Ninja, Zombie and Robot in that order.
	/// </summary>
	public int[]						bossDieCount					= new int[System.Enum.GetNames(typeof(BossID)).Length];
	public int							totalKillCount;
	public bool							isLowHealingRate;
	public string						lastSavedVersion;
	/// <summary>
	/// Total play time, which a save file gives as a duration such as PT2H for two hours.
	/// </summary>
	public System.TimeSpan				totalGameTime;
	/// <summary>
	/// The tests show the timer starting from ServerVars.maxDropItemTime and falling with kills and
	/// game time, and the kill counter starting from maxDropItemKillCount and falling once per
	/// kill.
	/// </summary>
	public float						dropItemTimer;
	public int							dropItemKillCounter;

	// PIRATE STORE
	public int							pirateTokens;
	public int							freePirateContinueLeft;
	public System.DateTime				lastPromotionCollectedDateTime;

	// LAST SELECTED
	public WeaponID						lastSelectedWeapon;
	public StageID						lastSelectedStage;
	public bool							lastSelectedMap;
	public BossID						lastSelectedBoss;

	// BACKUP SAVE DATA
	public string						backupIAPProductIdentifier;
	public string						backupIAPBase64EncodedTransactionReceipt;

	// TIME
	public string						deviceID;
	public System.DateTime				lastConnectToGHServerTime;
	public System.DateTime				lastStatsSubmissionTime;
	public System.DateTime				lastSavedDateTime;

	// FREE COINS
	public int							tapJoyComShownCount;
	// FREE DIAMONDS
	public string						pushNotificationToken;
	/// <summary>
	/// One remaining count per FreeCoinsTaskType, indexed by the enum's value, so there are three
	/// slots.
	/// </summary>
	public int[]						freeCoinTaskLeft				= new int[System.Enum.GetNames(typeof(FreeCoinsTaskType)).Length];
	public FreeCoinsTaskType			currentFreeCoinsTaskType;
	public bool							needToRewardFreeCoinTaskOnStartUp;
	public int							freeDiamondsTaskLeft;
	public bool							needToRewardFreeDiamondTaskOnStartUp;
	public System.DateTime				lastDailyRewardReceivedTime;
	public System.DateTime				freePirateTokenUsedTime;
	public bool							isPirateTokenTimeRunning;

	// DEVICE
	public string						installedVersion;
	/// <summary>
	/// Stamped when the SaveFile is made, so a new player's install time is the load time; a saved
	/// value replaces it.
	/// </summary>
	public System.DateTime				installedDateTime				= System.DateTime.Now;
	public bool							needToUpdateInstalledDateTimeFromServer;
	public bool							isFirstDayPlaying;

	// STATS
	public int							stagesUnlocked;
	public int							objectivesCompleted;
	public int							totalWeaponsBought;
	public int							totalWeaponsUpgraded;
	public int							totalWeaponPartCollected;
	public int							totalAssembleWeaponCount;
	public int							coinWeaponsBought;
	public int							uniqueWeaponsBought;
	public int							coinWeaponsUpgraded;
	public int							uniqueWeaponsUpgraded;
	public int							weaponsSpedUp;
	public float						coinsSpentCoinWeaponUpgrade;
	public float						coinsSpentUniqueWeaponUpgrade;
	/// <summary>
	/// These three arrays are parallel, with PURCHASED_IAP_DETAIL_COUNT (5) slots each: slot i
	/// holds the type, play time and level of the i-th purchase, and purchases after the fifth
	/// change only the totals below.
	/// </summary>
	public IAPItem[]					purchasedIAPType				= new IAPItem[PURCHASED_IAP_DETAIL_COUNT];
	public System.TimeSpan[]			purchasedIAPPlayTime			= new System.TimeSpan[PURCHASED_IAP_DETAIL_COUNT];
	public int[]						purchasedIAPLevel				= new int[PURCHASED_IAP_DETAIL_COUNT];
	/// <summary>
	/// The tests show totalIAPSpending summing the amounts passed with each purchase, while
	/// totalIAPSpendingInUSD sums IAPHandler's price for each item.
	/// </summary>
	public int							totalIAPBought;
	public float						totalIAPSpendingInUSD;
	public float						totalIAPSpending;

	// Custom Boss
	public BossID						customBossCostume;
	public string						customBossName;
}
