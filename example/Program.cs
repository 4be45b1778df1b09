using UnityEngine;

/// <summary>
/// Does the engine's part for the play scene: builds its objects as the scene would, runs Start,
/// then runs one frame for each line of standard input (see README.md for the frames format).
/// </summary>
public static class Program {

	public static void Main (string[] iArgs) {
		BuildScene(iArgs.Length > 0 ? iArgs[0] : ".");
		Transform tGrid = GameObject.Find("PowerUpGrid").transform;
		for (int i = 0; i < tGrid.childCount; i++)
			System.Console.WriteLine("power-up: " + tGrid.GetChild(i).gameObject.name);
		string tLine;
		while ((tLine = System.Console.ReadLine()) != null)
			RunFrame(tLine);
	}

	public static void BuildScene (string iDataPath) {
		Application.persistentDataPath = iDataPath;
		new GameObject("GameModel").AddComponent<GameModel>();
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		GameObject tPlaySceneGO = new GameObject("PlayScene");
		tPlaySceneGO.AddComponent<PlayScene>().weaponManager = tPlaySceneGO.AddComponent<DrumCymbalWeaponManager>();
		// A 100 x 100 box in the middle of a 480 x 320 screen
		GameObject tBossGO = new GameObject("Boss");
		tBossGO.transform.position = new Vector3(240, 160, 0);
		tBossGO.AddComponent<BoxCollider>().size = new Vector3(100, 100, 10);
		tBossGO.AddComponent<Rigidbody>();
		new GameObject("HUD").AddComponent<HUD>();
		// The scene turns mouse input on, as in the editor
		new GameObject("PlaySceneController").AddComponent<PlaySceneController>().ENABLE_MOUSE = true;
		GameObject tPanelGO = new GameObject("PowerUpPanel");
		PowerUpHandler tPowerUpHandler = tPanelGO.AddComponent<PowerUpHandler>();
		tPowerUpHandler.powerUpGridGO = new GameObject("PowerUpGrid");
		tPowerUpHandler.powerUpGridGO.transform.parent = tPanelGO.transform;
		tPowerUpHandler.powerUpItemPrefab = new GameObject("PowerUpItem");
		foreach (GameObject tGO in GameObject.sceneObjects.ToArray())
			tGO.SendMessage("Start");
	}

	// One frame: sets this frame's input, presses the clicked buttons, runs Update on each object
	public static void RunFrame (string iLine) {
		System.Collections.Generic.List<Touch> tTouches = new System.Collections.Generic.List<Touch>();
		Input.mouseButtonDown = Input.mouseButton = Input.mouseButtonUp = false;
		Time.deltaTime = 1f / 60;
		string tClicked = null;
		foreach (string tCommand in iLine.Split(';')) {
			string[] tWords = tCommand.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (tWords.Length == 0)
				continue;
			if (tWords[0] == "touch") {
				Touch tTouch = new Touch();
				tTouch.fingerId = int.Parse(tWords[1]);
				tTouch.phase = (TouchPhase) System.Enum.Parse(typeof(TouchPhase), tWords[2]);
				tTouch.position = new Vector2(Number(tWords[3]), Number(tWords[4]));
				tTouches.Add(tTouch);
			} else if (tWords[0] == "mouse") {
				Input.mouseButtonDown = tWords[1] == "down";
				Input.mouseButton = tWords[1] != "up";
				Input.mouseButtonUp = tWords[1] == "up";
				Input.mousePosition = new Vector3(Number(tWords[2]), Number(tWords[3]), 0);
			} else if (tWords[0] == "tilt") {
				Input.acceleration = new Vector3(Number(tWords[1]), Number(tWords[2]), 0);
			} else if (tWords[0] == "click") {
				tClicked = tWords[1];
				GameObject.Find(tClicked).SendMessage(tWords[2]);
			}
		}
		Input.touches = tTouches.ToArray();
		foreach (GameObject tGO in GameObject.sceneObjects.ToArray())
			tGO.SendMessage("Update");
		System.Console.WriteLine("gravity " + Physics.gravity + " boss force " + GameObject.Find("Boss").GetComponent<Rigidbody>().force);
		if (tClicked != null)
			System.Console.WriteLine(tClicked + " in scene: " + (GameObject.Find(tClicked) != null));
	}

	private static float Number (string iText) {
		return float.Parse(iText, System.Globalization.CultureInfo.InvariantCulture);
	}
}
