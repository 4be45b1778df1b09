/// <summary>
/// A weapon. One that requires parts is a unique weapon; the others are bought with coins.
/// </summary>
public class WeaponInfo {

	public bool requiresParts { get; private set; }

	public WeaponInfo (bool iRequiresParts) {
		requiresParts = iRequiresParts;
	}
}
