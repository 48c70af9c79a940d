// Stand-in for the store's in-app purchase plug-in: it logs each request and answers unpaid.
// Nothing is bought or restored, and nothing here can change that.
using UnityEngine;

public static class IAPPlugin
{
	public static void BuyProduct(string productId) => Debug.Log("Store: buy " + productId + ": not bought, unpaid");

	public static void RestorePurchases() => Debug.Log("Store: restore purchases: nothing to restore");
}
