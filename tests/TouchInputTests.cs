/*
 * Tests that feed touch, mouse and tilt script lines to Program.RunFrame, one frame each, and then
 * read the Boss's rigidbody force or Physics.gravity.
 */
using UnityEngine;
using Xunit;

public class TouchInputTests : SceneTest {

	[Fact]
	public void ASwipeBeganOnTheBossPushesItAndOneBeganOffItDoesNot () {
		StartScene(null);
		Program.RunFrame("touch 0 Began 240 160");
		Program.RunFrame("touch 0 Moved 260 160");
		Assert.Equal(Vector3.zero, BossForce());
		Program.RunFrame("touch 0 Ended 300 180");
		// Force appears only on Ended and is ten times the swipe from Began: (300-240, 180-160) =
		// (60, 20) gives (600, 200).
		Assert.Equal(new Vector3(600, 200, 0), BossForce());

		Program.RunFrame("touch 0 Began 20 20");
		Program.RunFrame("touch 0 Ended 240 160");
		// A swipe begun at (20, 20), off the Boss, adds nothing even though it ends on it.
		Assert.Equal(new Vector3(600, 200, 0), BossForce());
	}

	[Fact]
	public void EachFingerReachesTheWeaponAndFingerIdsFromMaxFingersShareSlots () {
		StartScene(null);
		Program.RunFrame("touch 0 Began 240 160; touch 1 Began 250 150");
		Program.RunFrame("touch 0 Ended 250 160; touch 1 Ended 250 130");
		// Finger 0 adds (10, 0)·10 and finger 1 adds (0, -20)·10, so the sum is (100, -200).
		Assert.Equal(new Vector3(100, -200, 0), BossForce());

		// fingerId 6 ends the touch that fingerId 0 began
		Program.RunFrame("touch 0 Began 240 160");
		Program.RunFrame("touch 6 Ended 240 170");
		// The new swipe adds (0, 100) to the earlier (100, -200), so force builds up across
		// swipes.
		Assert.Equal(new Vector3(100, -100, 0), BossForce());
	}

	[Fact]
	public void TheMouseActsAsATouch () {
		StartScene(null);
		Program.RunFrame("mouse down 240 160");
		Program.RunFrame("mouse held 250 160");
		Program.RunFrame("mouse up 270 160");
		// The held frame adds nothing; only down at 240 to up at 270 counts, giving 30·10 = 300.
		Assert.Equal(new Vector3(300, 0, 0), BossForce());
	}

	[Fact]
	public void TiltSetsGravityUntilSetGravityZeroStopsIt () {
		StartScene(null);
		Program.RunFrame("tilt 0 0.5");
		// The x part scales with the set gravity: 9.8 gives -0.6125 here and 16 gives -1 below,
		// each one sixteenth of it.
		Assert.Equal(new Vector3(-0.6125f, -9.8f, 0), Physics.gravity);
		Program.RunFrame("tilt -0.5 0.5");
		Assert.Equal(new Vector3(0.6125f, -9.8f, 0), Physics.gravity);

		PlaySceneController.SetGravity(0);
		Program.RunFrame("tilt 0 0.5");
		// With gravity set to zero, tilt no longer changes Physics.gravity.
		Assert.Equal(Vector3.zero, Physics.gravity);

		PlaySceneController.SetGravity(16);
		Program.RunFrame("tilt 0 0.5");
		Assert.Equal(new Vector3(-1, -16, 0), Physics.gravity);
	}

	[Fact]
	public void SetTouchEnabledFalseKeepsTouchesAndTheMouseFromPlayScene () {
		StartScene(null);
		PlaySceneController.SetTouchEnabled(false);
		Program.RunFrame("mouse down 240 160");
		Program.RunFrame("mouse up 270 160");
		Program.RunFrame("touch 0 Began 240 160");
		Program.RunFrame("touch 0 Ended 300 160");
		Assert.Equal(Vector3.zero, BossForce());

		PlaySceneController.SetTouchEnabled(true);
		Program.RunFrame("touch 0 Began 240 160");
		Program.RunFrame("touch 0 Ended 300 160");
		Assert.Equal(new Vector3(600, 0, 0), BossForce());
	}
}
