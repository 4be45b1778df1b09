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
		// One item per power-up under the grid, named after the first of its title texts
		for (int i = 0; i < GHConst.POWER_UP_ID_COUNT; i++) {
			PowerUpInfo tPowerUpInfo = GameModel.instance.GetPowerUpInfo((PowerUpID) i);
			GameObject tItemGO = (GameObject) Object.Instantiate(powerUpItemPrefab);
			tItemGO.name = tPowerUpInfo.title[0];
			tItemGO.transform.parent = powerUpGridGO.transform;
			allPowerUpGO[i] = tItemGO;
		}
	}

	// Delegate for the Close Button from BattlePopupPanel
	public void ClosePanelDelegate () {
		// Destroys the whole GameObject this handler sits on, not just the component.
		Object.Destroy(base.gameObject);
	}
}
