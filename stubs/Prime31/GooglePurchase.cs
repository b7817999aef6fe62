// Stand-in for Prime31's GooglePurchase: a purchase that the store reports.
namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public string originalJson;
		public string signature;

		public override string ToString()
		{
			return productId;
		}
	}
}
