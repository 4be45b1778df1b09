using UnityEngine;

/// <summary>
/// A slash is the swipe from the began to the ended position. When a touch ends on an object with
/// a Rigidbody, the object is pushed along the swipe.
/// </summary>
public class SlashWeaponManager : MonoBehaviour {

	public float slashForce = 10f;

	public virtual void WeaponManagerAction (GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if (iTouchType != TouchType.Ended || iTouchedGO == null)
			return;
		Rigidbody tRigidbody = iTouchedGO.GetComponent<Rigidbody>();
		if (tRigidbody != null)
			tRigidbody.AddForce((iEndedPos - iBeganPos) * slashForce);
	}
}
