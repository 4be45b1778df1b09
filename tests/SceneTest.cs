using System.IO;
using UnityEngine;

// The engine stand-in's state is static
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the play scene as the example does, with its data folder in a folder of the test's own.
/// </summary>
public abstract class SceneTest {

	protected string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected SceneTest () {
		PlaySceneController.SetTouchEnabled(true);
		PlaySceneController.SetGravity(9.8f);
		PlayerInfo.updateXPDelegate = null;
		PlayerInfo.updateMultiplierDelegate = null;
		Input.acceleration = Vector3.zero;
	}

	// iSaveXml: the save file's fields, or null for a new player
	protected PlayerInfo StartScene (string iSaveXml) {
		if (iSaveXml != null)
			File.WriteAllText(Path.Combine(dataPath, GameModel.SAVE_FILE_NAME), "<SaveFile>" + iSaveXml + "</SaveFile>");
		GameObject.sceneObjects.Clear();
		Program.BuildScene(dataPath);
		return GameModel.instance.playerInfo;
	}

	protected static Vector3 BossForce () {
		return GameObject.Find("Boss").GetComponent<Rigidbody>().force;
	}
}
