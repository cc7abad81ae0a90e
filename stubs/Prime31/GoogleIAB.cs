// Stands in for the billing plug-in's GoogleIAB: there is no store here, so purchases answer unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		// Billing response code for a purchase that was not paid (the user left it).
		private const int RESPUESTA_NO_PAGADO = 1;

		private static bool verificarFirmas;
		private static readonly List<GoogleSkuInfo> productos = new List<GoogleSkuInfo>();
		private static readonly List<GooglePurchase> compras = new List<GooglePurchase>();
		private static readonly List<string> pagados = new List<string>();

		public static void setAutoVerifySignatures(bool shouldVerify)
		{
			verificarFirmas = shouldVerify;
		}

		public static void init(string publicKey)
		{
			Debug.Log("Billing: no store here, purchases answer unpaid (verify signatures: " + verificarFirmas + ")");
			GoogleIABManager.billingSupported();
		}

		// Reports the purchases and products held, only those among the asked skus.
		public static void queryInventory(string[] skus)
		{
			List<string> pedidos = new List<string>(skus);
			GoogleIABManager.queryInventorySucceeded(compras.FindAll(c => pedidos.Contains(c.productId)), productos.FindAll(p => pedidos.Contains(p.productId)));
		}

		// Fails unless a test marked this product paid; a paid purchase is then held until consumed.
		public static void purchaseProduct(string sku)
		{
			if (!pagados.Remove(sku))
			{
				GoogleIABManager.purchaseFailed("not paid: " + sku, RESPUESTA_NO_PAGADO);
				return;
			}
			GooglePurchase compra = new GooglePurchase(sku, GooglePurchase.GooglePurchaseState.Purchased);
			compras.Add(compra);
			GoogleIABManager.purchaseSucceeded(compra);
		}

		public static void consumeProduct(string sku)
		{
			GooglePurchase compra = compras.Find(c => c.productId == sku);
			if (compra == null)
			{
				GoogleIABManager.consumePurchaseFailed("no purchase of " + sku + " to consume");
				return;
			}
			compras.Remove(compra);
			GoogleIABManager.consumePurchaseSucceeded(compra);
		}

		// Test hooks: only a test's own call gives products, purchases or a payment.
		internal static void AddProductForTest(string id, string price)
		{
			productos.Add(new GoogleSkuInfo(id, price));
		}

		internal static void AddPurchaseForTest(string id)
		{
			compras.Add(new GooglePurchase(id, GooglePurchase.GooglePurchaseState.Purchased));
		}

		// The next purchaseProduct(id) is paid.
		internal static void MarkPaidForTest(string id)
		{
			pagados.Add(id);
		}

		internal static void ResetForTest()
		{
			verificarFirmas = false;
			productos.Clear();
			compras.Clear();
			pagados.Clear();
		}
	}
}
