// Stands in for the TorlaRa Android in-app purchase plug-in: a billing service, so it answers
// unpaid. Only a test's own call, through boughtInTests, marks an item bought.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TorlaRa
{
	public class AndroidInAppPurchases : MonoBehaviour
	{
		/// <summary>Set by the scene: index 0 removes ads, index 1 unlocks all levels.</summary>
		public string[] SKUs;

		/// <summary>For tests only: the items the store answers as bought.</summary>
		public static readonly HashSet<string> boughtInTests = new HashSet<string>();

		public static void PurchaseItem(string sku, IinAppPurchaseEvents events)
		{
			if (!boughtInTests.Contains(sku))
			{
				Debug.Log("Store: the purchase of " + sku + " did not go through");
				return;
			}
			events.PurchaseSuccessful(sku);
		}

		public static void RestorePurchases(IinAppPurchaseEvents events)
		{
			foreach (var sku in boughtInTests.ToList()) events.PurchaseSuccessful(sku);
		}
	}
}
