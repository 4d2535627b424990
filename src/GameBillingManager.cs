/*
 * Wraps Google Play purchases in static calls. init connects to the store once, guarded by a
 * static flag, and purchase forwards a product ID to GooglePlayStore.Buy only after that
 * connection. The constants are product IDs for the money and ticket packs, plus Android's
 * reserved test IDs.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class GameBillingManager : MonoBehaviour {

	public const string ANDROID_TEST_PURCHASED = "android.test.purchased";
	public const string ANDROID_TEST_CANCELED = "android.test.canceled";
	public const string ANDROID_TEST_REFUNDED = "android.test.refunded";
	public const string ANDROID_TEST_ITEM_UNAVAILABLE = "android.test.item_unavailable";
	
	//money
	public const string SKU_1500k = "1500k_money";
	
	public const string SKU_500k1 = "500k_money1";
	public const string SKU_500k2 = "500k_money2";
	
	public const string SKU_150k1 = "150k_money1";
	public const string SKU_150k2 = "150k_money2";
	public const string SKU_150k3 = "150k_money3";
	
	public const string SKU_75k1 = "75k_money1";
	public const string SKU_75k2 = "75k_money2";
	public const string SKU_75k3 = "75k_money3";
	
	public const string SKU_25k1 = "25k_money1";
	public const string SKU_25k2 = "25k_money2";
	public const string SKU_25k3 = "25k_money3";
	public const string SKU_25k4 = "25k_money4";
	public const string SKU_25k5 = "25k_money5";
	
	//tickets
	public const string SKU_TICKETS1 = "3_tikets1";
	public const string SKU_TICKETS2 = "3_tikets2";
	public const string SKU_TICKETS3 = "3_tikets3";
	public const string SKU_TICKETS4 = "3_tikets4";
	public const string SKU_TICKETS5 = "3_tikets5";
	
	/// <summary>
	/// The flag is shared across instances and scenes. It is set after Connect returns, and nothing
	/// here resets it.
	/// </summary>
	private static bool _isInited = false;
	
	public static void init() {
		if (!_isInited) {
			GooglePlayStore.Connect ();
			_isInited = true;
		}
	}

	/// <summary>
	/// Buys the product from the store; true only when it was paid.
	/// </summary>
	public static bool purchase(string SKU) {
		// Because of short-circuit evaluation, calling purchase before init returns false without
		// touching the store.
		return _isInited && GooglePlayStore.Buy (SKU);
	}
}
