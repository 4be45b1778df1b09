/*
 * Tests for the power-up panel and for starting a power-up. Each test starts the play scene
 * through SceneTest, either as a new player or from a given save file. It then checks that the
 * grid lists the model's power-ups in order, that the close click removes the panel but leaves the
 * Boss, and that starting a power-up twice keeps its first start time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PowerUpTests : SceneTest {

	[Fact]
	public void ThePanelListsOneItemForEachPowerUpUnderTheGrid () {
		StartScene(null);
		Transform tGrid = GameObject.Find("PowerUpGrid").transform;
		Assert.Equal(GHConst.POWER_UP_ID_COUNT, tGrid.childCount);
		for (int i = 0; i < tGrid.childCount; i++)
			Assert.Equal(GameModel.instance.GetPowerUpInfo((PowerUpID) i).title[0], tGrid.GetChild(i).gameObject.name);
	}

	[Fact]
	public void TheCloseButtonTakesThePanelOutOfTheScene () {
		StartScene(null);
		Program.RunFrame("click PowerUpPanel ClosePanelDelegate");
		Assert.Null(GameObject.Find("PowerUpPanel"));
		Assert.Null(GameObject.Find("PowerUpGrid"));
		Assert.NotNull(GameObject.Find("Boss"));
	}

	[Fact]
	public void StartPowerUpKeepsTheFirstStartTime () {
		// The saved one-hour device offset puts startTime an hour ahead, between the bounds taken
		// before and after the call.
		StartScene("<deviceTimeOffset>PT1H</deviceTimeOffset>");
		PowerUpInfo tPowerUp = GameModel.instance.GetPowerUpInfo(PowerUpID.Shield);
		DateTime tBefore = DateTime.Now.AddHours(1);
		tPowerUp.StartPowerUp();
		Assert.True(tPowerUp.isOn);
		Assert.InRange(tPowerUp.startTime, tBefore, DateTime.Now.AddHours(1));

		DateTime tStartTime = tPowerUp.startTime;
		StringWriter tLog = new StringWriter();
		TextWriter tConsole = Console.Out;
		// Console output is captured so the repeat call's warning can be checked; it is restored
		// before the asserts run.
		Console.SetOut(tLog);
		tPowerUp.StartPowerUp();
		Console.SetOut(tConsole);
		Assert.Equal(tStartTime, tPowerUp.startTime);
		Assert.Contains("Warning: Power Up:Shield is already on!", tLog.ToString());
	}
}
