/*
 * Plain data holder for four text fields describing one purchase order.
 */
using UnityEngine;

public class C_BuyResult
{
	public string orderId;
	public string packageName;
	public string productId;
	public string purchaseToken;
}
