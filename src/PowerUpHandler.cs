using UnityEngine;

public class PowerUpHandler : MonoBehaviour {

	public GameObject powerUpGridGO;
	public GameObject powerUpItemPrefab;
	private GameObject[]	allPowerUpGO;
	// Use this for initialization
	public void Start () {
		// One slot per power-up ID, sized by GHConst.POWER_UP_ID_COUNT.
		allPowerUpGO = new GameObject[GHConst.POWER_UP_ID_COUNT];
		PopulatePowerUpList();
	
	}
	
	// Update is called once per frame
	public void Update () {

	}
	
	//Start Initialization
	public void PopulatePowerUpList(){
	
	}

	// Delegate for the Close Button from BattlePopupPanel
	public void ClosePanelDelegate () {
		// Destroys the whole GameObject this handler sits on, not just the component.
		Object.Destroy(base.gameObject);
	}
}
