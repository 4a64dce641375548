// Stand-in for the Android in-app billing plug-in: a purchase is never paid here, so PurchaseItem only
// prints the request and never calls PurchaseSuccessful.
using UnityEngine;

namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string SKU);
	}

	public static class AndroidInAppPurchases
	{
		public static void PurchaseItem(string SKU, IinAppPurchaseEvents listener) => Debug.Log("Billing: " + SKU + " not paid");
	}
}
