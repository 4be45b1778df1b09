using UnityEngine;

/// <summary>
/// The play scene's HUD. The banner's ad content is not rebuilt: LoadBanner only shows it.
/// </summary>
public class HUD : MonoBehaviour {

	public bool showingBanner;

	public void LoadBanner () {
		showingBanner = true;
	}
}
