// Stand-in for Prime31's Google Play billing plugin, which answers as a store where nothing is paid:
// billing is supported, the inventory holds no purchases and no product details, a purchase fails
// as cancelled by the user, and a consume fails. Only a test's own call to GoogleIABManager's store
// callbacks reports a purchase as made.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			Console.WriteLine("GoogleIAB.init");
			GoogleIABManager.billingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			Console.WriteLine("GoogleIAB.queryInventory: " + string.Join(", ", skus));
			GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}

		public static void setAutoVerifySignatures(bool shouldVerify)
		{
		}

		public static void purchaseProduct(string sku)
		{
			Console.WriteLine("GoogleIAB.purchaseProduct: " + sku);
			GoogleIABManager.purchaseFailed("User cancelled", 1);
		}

		public static void consumeProduct(string sku)
		{
			Console.WriteLine("GoogleIAB.consumeProduct: " + sku);
			GoogleIABManager.consumePurchaseFailed("Item not owned: " + sku);
		}
	}
}
