// Stands in for the billing plug-in's GoogleSkuInfo: a product and its price text.
namespace Prime31
{
	public class GoogleSkuInfo
	{
		public string productId;
		public string price;

		internal GoogleSkuInfo(string productId, string price)
		{
			this.productId = productId;
			this.price = price;
		}

		public override string ToString()
		{
			return "product " + productId + ", price: " + price;
		}
	}
}
