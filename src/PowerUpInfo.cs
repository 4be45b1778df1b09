/*
 * Holds one power-up's fixed cost, title and description arrays and duration, plus its running
 * state. StartPowerUp records the start time from GameModel's clock and turns it on, or logs a
 * warning if it is already on.
 */
using UnityEngine;

public class PowerUpInfo {

	public PowerUpID 	powerUpID			{ get; private set; }
	public System.TimeSpan	duration	{ get; private set; }
	public System.DateTime startTime	{ get; private set; }
	public float	 	cost				{ get; private set; }
	public bool			isOn				{ get; private set; }
	public string[]		title				{ get; private set; }
	public string[]		description			{ get; private set; }

	public PowerUpInfo(PowerUpID iPowerUpID, float iCost, bool iIsOn, string[] iTitle, 
			string[] iDescription, System.TimeSpan iDuration) {
			powerUpID = iPowerUpID;
			title = iTitle;
			description = iDescription;
			duration = iDuration;
			cost = iCost;
			isOn = iIsOn;
	}
	
	/// <summary>
	/// A second call while on keeps the first startTime. If the constructor set isOn to true,
	/// startTime stays at its default value.
	/// </summary>
	public void StartPowerUp () {
		if (!isOn) {
			startTime = GameModel.instance.GetCurrentDateTime();
			isOn = true;
		} else {
			Debug.LogWarning("Power Up:" + powerUpID + " is already on!");
		}
	}

	private void Start () {
	
	}
	
	private void Update () {
	
	}
}
