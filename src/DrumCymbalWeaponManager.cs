/*
 * Slash-weapon manager whose touch handling adds nothing to its base class.
 */
using UnityEngine;

public class DrumCymbalWeaponManager : SlashWeaponManager {

	public override void WeaponManagerAction (GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		// All four touch arguments are forwarded unchanged.
		base.WeaponManagerAction (iTouchedGO, iBeganPos, iEndedPos, iTouchType);

	}


}
