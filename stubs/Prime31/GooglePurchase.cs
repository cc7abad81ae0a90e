// Stands in for the billing plug-in's GooglePurchase: a purchase of one product and its state.
namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState
		{
			Purchased,
			Canceled,
			Refunded
		}

		public string productId;
		public GooglePurchaseState purchaseState;

		internal GooglePurchase(string productId, GooglePurchaseState purchaseState)
		{
			this.productId = productId;
			this.purchaseState = purchaseState;
		}

		public override string ToString()
		{
			return "purchase of " + productId + ", state: " + purchaseState;
		}
	}
}
