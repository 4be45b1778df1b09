/// <summary>
/// The in-app purchase items' prices. There is no store here: nothing buys.
/// </summary>
public class IAPHandler {

	// Cost in USD, one for each IAPItem in order
	private static readonly float[] IAP_COST_IN_USD = { 0.99f, 4.99f, 1.99f, 9.99f };

	public float GetIAPCostInUSD (IAPItem iIAPItem) {
		return IAP_COST_IN_USD[(int) iIAPItem];
	}
}
