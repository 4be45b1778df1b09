/// <summary>
/// The game's constants, and the IDs that the save file and the game's tables are keyed by.
/// </summary>
public class GHConst {
	// Ads are shown to a player from this level on
	public const int LEVEL_TO_BE_SHOWN_ADS = 5;
	public static readonly int POWER_UP_ID_COUNT = System.Enum.GetNames(typeof(PowerUpID)).Length;
}

public enum BossID { Pirate, Ninja, Zombie, Robot }

public enum StageID { Harbor, Dojo, Graveyard }

public enum WeaponID { Sword, DrumCymbal, Chainsaw, LaserGun }

public enum FreeCoinsTaskType { WatchVideo, FollowPage, InviteFriend }

public enum IAPItem { CoinsSmall, CoinsLarge, DiamondsSmall, DiamondsLarge }

public enum ObjectiveID { Objective12, Objective29, Objective39, Objective41 }

public enum ObjectiveState { Locked, Showing, Completed }

public enum PowerUpID { DoubleCoins, DoubleXP, Shield }
