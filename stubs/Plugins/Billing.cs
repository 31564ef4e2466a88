// Stand-in for the app store's billing service: it answers unpaid and nothing owned; only a test's own call to SetPaidForTest changes that.
using UnityEngine;

public static class Billing
{
	static bool paid;

	public static void SetPaidForTest(bool value)
	{
		paid = value;
	}

	public static bool Purchase(string productId)
	{
		Debug.Log("[billing] purchase " + productId + (paid ? ": paid" : ": not paid"));
		return paid;
	}

	public static bool IsOwned(string productId)
	{
		Debug.Log("[billing] restore " + productId + (paid ? ": owned" : ": nothing owned"));
		return paid;
	}
}
