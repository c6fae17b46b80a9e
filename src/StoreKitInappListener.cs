/*
 * Holds inspector references, a coin value and a static purchase-failure flag.
 */
using UnityEngine;

public class StoreKitInappListener : MonoBehaviour {
	public GameObject LoadingHud;
	public  UILabel TotalUserCoins;
	public int coinValue;
	public static bool IsPurchseFail;
}
