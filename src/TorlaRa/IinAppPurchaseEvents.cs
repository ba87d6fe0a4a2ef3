/*
 * Declares a public callback interface whose one method receives an SKU string.
 */
using UnityEngine;
namespace TorlaRa
{
	public interface IinAppPurchaseEvents {
		void PurchaseSuccessful(string SKU);
	}

}
