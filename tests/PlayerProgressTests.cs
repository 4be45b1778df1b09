/*
 * Checks PlayerInfo's progress rules by calling SceneTest.StartScene with the body of a save file,
 * or null for none, and asserting on the PlayerInfo it returns. Side effects are read through
 * GameModel.instance, which holds objectives, stats and server values, and through scene objects
 * found by name, such as the HUD. Callbacks are observed by pointing PlayerInfo's static delegates
 * at lambdas that record their arguments as one string. Expected numbers come from GameModel's
 * tables, ServerVars' defaults, IAPHandler's prices and the rank table.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerProgressTests : SceneTest {

	[Fact]
	public void ProgressLoadsFromTheSaveFileInTheDataFolder () {
		// Element names match SaveFile's fields; the four bossDieCount ints are in BossID order,
		// so Ninja, at index 1, has 4, and PT2H is two hours.
		PlayerInfo tPlayer = StartScene("<level>9</level><xp>120.5</xp><coins>300</coins><diamonds>7</diamonds>"
				+ "<bossDieCount><int>1</int><int>4</int><int>0</int><int>0</int></bossDieCount><pirateTokens>3</pirateTokens>"
				+ "<totalGameTime>PT2H</totalGameTime><inGameFreeRewardShowCount>2</inGameFreeRewardShowCount>"
				+ "<inGameFreeRewardIgnoreCount>5</inGameFreeRewardIgnoreCount><coinWeaponsUpgraded>6</coinWeaponsUpgraded>");
		Assert.Equal(9, tPlayer.level);
		Assert.Equal(120.5f, tPlayer.xp);
		Assert.Equal(300, tPlayer.coins);
		Assert.Equal(7, tPlayer.diamonds);
		Assert.Equal(4, tPlayer.GetBossDieCount(BossID.Ninja));
		Assert.Equal(3, tPlayer.pirateTokens);
		// A lower bound, not an equality: GameModel counts play time from its Awake, so the total
		// can grow past the saved two hours.
		Assert.True(tPlayer.UpdateAndGetTotalGameTime() >= TimeSpan.FromHours(2));
		Assert.Equal(2, tPlayer.inGameFreeRewardShowCount);
		Assert.Equal(5, tPlayer.inGameFreeRewardIgnoreCount);
		Assert.Equal(6, tPlayer.coinWeaponsUpgraded);
	}

	[Fact]
	public void ANewPlayerStartsWithoutASaveFile () {
		PlayerInfo tPlayer = StartScene(null);
		Assert.Equal(1, tPlayer.level);
		Assert.Equal(0, tPlayer.xp);
		Assert.Equal(4, tPlayer.bossDieCount.Length);
		Assert.Equal("Recruit I", tPlayer.GetFullRankTitle());
	}

	[Fact]
	public void AddXPRaisesOneLevelAtATime () {
		PlayerInfo tPlayer = StartScene(null);
		string tCall = null;
		PlayerInfo.updateXPDelegate = (iXP, iOldRank, iHasLeveledUp, iHasNewRank) => tCall = iXP + " " + iOldRank + " " + iHasLeveledUp + " " + iHasNewRank;
		tPlayer.AddXP(50);
		Assert.Equal("50 Recruit False False", tCall);
		// The total reaches 1050 XP, which in the next test is enough for level 11 from level 10,
		// yet here the level stops at 2: one level per call.
		tPlayer.AddXP(1000);
		Assert.Equal(2, tPlayer.level);
		Assert.Equal("950 Recruit True False", tCall);
		Assert.True(tPlayer.isLowHealingRate);
		// Level 2 is below ServerVars' default levelToStartShowingGHAds of 10, so the banner stays
		// hidden; the next test sets that value to 11, the level it reaches.
		Assert.False(GameObject.Find("HUD").GetComponent<HUD>().showingBanner);
	}

	[Fact]
	public void ALevelUpToANewRankShowsTheBannerThePromptAndTheLevelObjectives () {
		PlayerInfo tPlayer = StartScene("<level>10</level><xp>900</xp>");
		GameModel.instance.serverVars.levelToStartShowingGHAds = 11;
		string tCall = null;
		PlayerInfo.updateXPDelegate = (iXP, iOldRank, iHasLeveledUp, iHasNewRank) => tCall = iXP + " " + iOldRank + " " + iHasLeveledUp + " " + iHasNewRank;
		Assert.Equal(ObjectiveState.Locked, GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective41).objectiveState);
		tPlayer.AddXP(150);
		Assert.Equal(11, tPlayer.level);
		Assert.Equal("50 Private True True", tCall);
		Assert.Equal(1.01, tPlayer.multiplier, 6);
		Assert.False(tPlayer.isLowHealingRate);
		Assert.True(GameObject.Find("HUD").GetComponent<HUD>().showingBanner);
		Assert.True(tPlayer.needToPromptRate);
		Assert.Equal(ObjectiveState.Showing, GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective41).objectiveState);
		// Objective12 shows from level 5 and is a level objective for level 11, so reaching 11
		// completes it and objectivesCompleted becomes 1.
		Assert.Equal(ObjectiveState.Completed, GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective12).objectiveState);
		Assert.Equal(1, tPlayer.objectivesCompleted);
	}

	[Fact]
	public void AtMaxLevelXPStaysTheLevelsTotal () {
		PlayerInfo tPlayer = StartScene("<level>59</level><xp>5800</xp>");
		tPlayer.AddXP(200);
		Assert.Equal(60, tPlayer.level);
		string tCall = null;
		PlayerInfo.updateXPDelegate = (iXP, iOldRank, iHasLeveledUp, iHasNewRank) => tCall = iXP + " " + iOldRank + " " + iHasLeveledUp + " " + iHasNewRank;
		// The delegate is set after the first call, so tCall holds only the call made at level 60,
		// where 500 more XP leaves the total at 6000.
		tPlayer.AddXP(500);
		Assert.Equal(60, tPlayer.level);
		Assert.Equal(6000, tPlayer.xp);
		Assert.Equal("6000 Commander V False False", tCall);
	}

	[Fact]
	public void OnlyDiamondsSpentCountInTheStats () {
		PlayerInfo tPlayer = StartScene("<coins>50</coins><diamonds>20</diamonds>");
		tPlayer.AddCoins(-80);
		Assert.Equal(-30, tPlayer.coins);
		// Coins may go below zero, 50 - 80 = -30. Only a diamond spend flagged true counts in the
		// stats: the -5 does, the -3 is unflagged and the +4 is a gain; 20 - 5 - 3 + 4 = 16.
		tPlayer.AddDiamonds(-5, true);
		tPlayer.AddDiamonds(-3, false);
		tPlayer.AddDiamonds(4, true);
		Assert.Equal(16, tPlayer.diamonds);
		Assert.Equal(5, GameModel.instance.statsHandler.diamondSpentTotal);
	}

	[Fact]
	public void KillsCountCompleteTheKillObjectivesAndMoveTheDropItemCounters () {
		// Level 11 shows all three kill objectives, which unlock at levels 1, 5 and 11; the loop
		// checks that they complete at 10, 20 and 30 kills.
		PlayerInfo tPlayer = StartScene("<level>11</level><totalKillCount>2</totalKillCount>");
		tPlayer.ResetDropItemCounters();
		for (int i = 1; i <= 30; i++) {
			tPlayer.IncrementBossDieCount(BossID.Robot);
			Assert.Equal(i >= 10, GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective29).objectiveState == ObjectiveState.Completed);
			Assert.Equal(i >= 20, GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective39).objectiveState == ObjectiveState.Completed);
			Assert.Equal(i >= 30, GameModel.instance.GetObjectiveInfo(ObjectiveID.Objective41).objectiveState == ObjectiveState.Completed);
		}
		Assert.Equal(30, tPlayer.GetBossDieCount(BossID.Robot));
		Assert.Equal(32, tPlayer.totalKillCount);
		Assert.Equal(3, tPlayer.objectivesCompleted);
		// The counter starts from maxDropItemKillCount, 10, and 30 kills take it to -20.
		Assert.Equal(-20, tPlayer.dropItemKillCounter);
		tPlayer.IncrementTotalGameTime(TimeSpan.FromSeconds(10));
		// The timer starts from maxDropItemTime, 60, and loses timeDecreasedByKill, 5, per kill
		// and then the 10 s of game time: 60 - 150 - 10 = -100.
		Assert.Equal(60 - 30 * 5 - 10, tPlayer.dropItemTimer);
	}

	[Fact]
	public void TokensContinuesAndRevives () {
		PlayerInfo tPlayer = StartScene("<pirateTokens>1</pirateTokens><revives>1</revives>");
		DateTime tBefore = DateTime.Now;
		// The first use starts the free-token timer and stamps the time; the second takes tokens
		// to -1 but leaves the stamp as it was.
		tPlayer.DecrementPirateTokens();
		Assert.True(tPlayer.isPirateTokenTimeRunning);
		DateTime tUsedTime = tPlayer.freePirateTokenUsedTime;
		Assert.InRange(tUsedTime, tBefore, DateTime.Now);
		tPlayer.DecrementPirateTokens();
		Assert.Equal(-1, tPlayer.pirateTokens);
		Assert.Equal(tUsedTime, tPlayer.freePirateTokenUsedTime);

		tPlayer.DecrementFreePirateContinueLeft();
		Assert.Equal(0, tPlayer.freePirateContinueLeft);
		tPlayer.IncrementRevives(2);
		tPlayer.DecrementRevives();
		Assert.Equal(2, tPlayer.revives);
	}

	[Fact]
	public void PurchaseDetailsAreKeptWhileThereIsRoomAndTotalsAfterThat () {
		PlayerInfo tPlayer = StartScene("<level>3</level>");
		// The first purchase, 12 at level 3, takes slot 0; five more at 1 each find only four
		// slots left, yet every purchase counts in the totals: 12 + 5 = 17, and in USD 9.99 + 5 ×
		// 0.99.
		tPlayer.IncrementIAPBought(IAPItem.DiamondsLarge, 12);
		for (int i = 0; i < SaveFile.PURCHASED_IAP_DETAIL_COUNT; i++)
			tPlayer.IncrementIAPBought(IAPItem.CoinsSmall, 1);
		Assert.Equal(IAPItem.DiamondsLarge, tPlayer.purchasedIAPType[0]);
		Assert.Equal(3, tPlayer.purchasedIAPLevel[0]);
		Assert.Equal(SaveFile.PURCHASED_IAP_DETAIL_COUNT, tPlayer.purchasedIAPType.Length);
		Assert.Equal(SaveFile.PURCHASED_IAP_DETAIL_COUNT + 1, tPlayer.totalIAPBought);
		Assert.Equal(17, tPlayer.totalIAPSpending);
		Assert.Equal(9.99f + 5 * 0.99f, tPlayer.totalIAPSpendingInUSD, 3);
	}

	[Fact]
	public void WeaponStatsFollowTheWeaponsKindAndUpgradesRaiseTheMultiplier () {
		PlayerInfo tPlayer = StartScene(null);
		int tMultiplierAsInt = 0;
		PlayerInfo.updateMultiplierDelegate = (iMultiplier, iMultiplierAsInt) => tMultiplierAsInt = iMultiplierAsInt;
		// DrumCymbal needs no parts and counts as a coin weapon, while Chainsaw needs parts and
		// counts as unique; the upgrade coins split the same way.
		tPlayer.IncrementWeaponUnlock(WeaponID.DrumCymbal);
		tPlayer.IncrementWeaponUnlock(WeaponID.Chainsaw);
		tPlayer.IncrementWeaponUpgrade(WeaponID.DrumCymbal, 100);
		tPlayer.IncrementWeaponUpgrade(WeaponID.Chainsaw, 40);
		Assert.Equal(new int[] { 2, 1, 1, 2, 1, 1 }, new int[] { tPlayer.totalWeaponsBought, tPlayer.coinWeaponsBought, tPlayer.uniqueWeaponsBought,
				tPlayer.totalWeaponsUpgraded, tPlayer.coinWeaponsUpgraded, tPlayer.uniqueWeaponsUpgraded });
		Assert.Equal(100, tPlayer.coinsSpentCoinWeaponUpgrade);
		Assert.Equal(40, tPlayer.coinsSpentUniqueWeaponUpgrade);
		Assert.Equal(1.02, tPlayer.multiplier, 6);
		Assert.Equal(2, tMultiplierAsInt);
		// The int form is the hundredths above 1: two upgrades give 1.02 and 2, and level 23 alone
		// gives 13.
		Assert.Equal(13, StartScene("<level>23</level>").GetMultiplierAsInt());
	}

	[Fact]
	public void ACheapPlayerHasTheAdsLevelNoPurchaseAndNoPaidPeriodInstall () {
		// LEVEL_TO_BE_SHOWN_ADS is 5, so level 4 is not a cheap player and level 5 is.
		Assert.False(StartScene("<level>4</level>").IsACheapPlayer());
		PlayerInfo tPlayer = StartScene("<level>5</level>");
		Assert.True(tPlayer.IsACheapPlayer());
		// An old install date alone ends being cheap, and so does one purchase once the date is
		// set back to now.
		tPlayer.SetInstalledDateTime(new DateTime(2012, 1, 1));
		Assert.False(tPlayer.IsACheapPlayer());
		tPlayer.SetInstalledDateTime(DateTime.Now);
		tPlayer.IncrementIAPBought(IAPItem.CoinsSmall, 1);
		Assert.False(tPlayer.IsACheapPlayer());
	}

	[Fact]
	public void TheCustomBossLivesUnderTheDataFolder () {
		PlayerInfo tPlayer = StartScene("<customBossCostume>Zombie</customBossCostume><customBossName>Grumpy</customBossName>");
		Assert.Equal(Path.Combine(dataPath, "CustomBoss.png"), tPlayer.CUSTOM_FACE_PATH);
		Assert.Equal(Path.Combine(dataPath, "CustomBossUncrop.png"), tPlayer.CUSTOM_FACE_PATH_UNCROP);
		Assert.Equal(256, tPlayer.customBossFaceSize);
		Assert.Equal("Grumpy", tPlayer.customBossName);
		Assert.Equal(BossID.Zombie, tPlayer.customBossCostume);
	}
}
