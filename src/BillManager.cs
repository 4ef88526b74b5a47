/*
 * Sells six fixed coin packs: callBilling checks the pack index, remembers the UI to refresh and
 * hands the purchase to Platform. onPurcaseSuccess later maps the returned SKU back to a pack,
 * credits the coins through FileData and redraws that UI.
 */
using UnityEngine;
using System;

public class BillManager : MonoBehaviour {
	public static BillManager instance;
	public CommonClickUI common;
	public const int GOODS_COUNT = 6;
	public static string[] GOODS_ID = new string[]{"product_1", "product_2", "product_3",
		"product_4", "product_5", "product_6"};
	public static float[] GOODS_PRICE = new float[]{1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f};

	// Use this for initialization
	void Start () {
		// The first instance to start becomes the shared one, and any later copy destroys its own
		// GameObject.
		if (instance != null) {
            Destroy(this.gameObject);
            return; 
        }

        instance = this;
        this.gameObject.name = this.GetType().ToString();
        DontDestroyOnLoad(this);
	}

	public void callBilling (int id, CommonClickUI common) {
		if (id < 0 || id >= GOODS_ID.Length) {
			Debug.LogError("callBilling error: wrong id");
			return;			
		}

		this.common = common;

		Platform.purchaseFlurrySend("purchase start: " + id);
		Platform.callBilling(id);
	}

	public void onPurcaseSuccess (string purchaseSku) {
		for (int i = 0; i < GOODS_COUNT; ++i) {
			// Matching is by substring, so a SKU containing a GOODS_ID is credited even if it has
			// other text around it.
			if (purchaseSku.Contains(GOODS_ID[i])) { 
				_doAddCoins(i);
				Platform.purchaseFlurrySend("purchase end: " + i);
			}
		}
	}

	private void _doAddCoins (int index) {
		// Each pack above the first also calls hideFeatureView and setAddFree; index 2, for
		// example, adds 84000 coins.
		if (index > 0) {
			Platform.hideFeatureView();
			FileData.setAddFree();
		}
		int[] addCoinCount = new int[]{14000, 36400, 84000, 182000, 476000, 980000};
		FileData.coinCount += addCoinCount[index];
		FileData.saveCoin();
		if (common != null)
			common.display();
	}
}
