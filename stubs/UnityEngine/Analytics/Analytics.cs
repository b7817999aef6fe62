// Stand-in for the Unity Analytics service: it prints what it is sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string data = eventData == null ? string.Empty : " {" + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)) + "}";
			Console.WriteLine("Analytics.CustomEvent: " + customEventName + data);
		}

		public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			Console.WriteLine("Analytics.Transaction: " + productId + " " + amount + " " + currency);
		}
	}
}
