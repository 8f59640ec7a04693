// Stand-in for the store's billing plug-in: every purchase request is logged and answered unpaid, so nothing
// is ever bought or granted.
using UnityEngine;

public class GooglePlugin : MonoBehaviour
{
	public void BuyProduct(string key)
	{
		Debug.Log("Billing: purchase of " + key + " requested");
		Debug.Log("Billing: " + key + " not paid; nothing granted");
	}
}
