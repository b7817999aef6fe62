// Stand-in for Prime31's GoogleSkuInfo: a product's details from the store.
namespace Prime31
{
	public class GoogleSkuInfo
	{
		public string productId;
		public string title;
		public string price;
		public string priceCurrencyCode;
		public long priceAmountMicros;

		public override string ToString()
		{
			return productId;
		}
	}
}
