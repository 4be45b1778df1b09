using UnityEngine;

/// <summary>
/// The play scene. Each touch keeps the object it began on, and every touch call is handed to the
/// weapon in use with that object.
/// </summary>
public class PlayScene : MonoBehaviour {

	public static PlayScene instance;
	// The weapon in use, set by the scene
	public SlashWeaponManager weaponManager;
	// The object under each touch when it began, one slot per touch index (the last is the mouse)
	private GameObject[] touchedGOs = new GameObject[PlaySceneController.maxFingers + 1];

	void Awake () {
		instance = this;
	}

	public void TouchBegan (int iTouchIndex, Vector3 iTouchPosition) {
		RaycastHit tHit;
		touchedGOs[iTouchIndex] = null;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(iTouchPosition), out tHit))
			touchedGOs[iTouchIndex] = tHit.collider.gameObject;
		weaponManager.WeaponManagerAction(touchedGOs[iTouchIndex], iTouchPosition, iTouchPosition, TouchType.Began);
	}

	public void TouchMoved (int iTouchIndex, Vector3 iBeganPosition, Vector3 iTouchPosition) {
		weaponManager.WeaponManagerAction(touchedGOs[iTouchIndex], iBeganPosition, iTouchPosition, TouchType.Moved);
	}

	public void TouchEnded (int iTouchIndex, Vector3 iBeganPosition, Vector3 iTouchPosition) {
		weaponManager.WeaponManagerAction(touchedGOs[iTouchIndex], iBeganPosition, iTouchPosition, TouchType.Ended);
	}
}
