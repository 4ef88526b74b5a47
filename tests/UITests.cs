/*
 * Tests the top bar's coin and star display, the store and billing flow, the ad reward, the rules
 * that decide whether a tap gets through, and the Android bridge. Calls to the Android side and
 * the ad SDK are read back as lines from log. playWithBar builds a level and puts the result
 * screen into a state where the bar accepts taps.
 */
using UnityEngine;
using Xunit;

public class UITests : GameTest {
	/// <summary>
	/// This is the bar under test, set by playWithBar or by the test itself.
	/// </summary>
	CommonClickUI bar;

	void playWithBar () {
		play ();
		bar = controler.commonClickUI;
		// With the result screen in accountListShow, checkCanTouch returns true, so taps on the
		// bar take effect.
		controler.resultClickUI.resultState = ResultClickUI.STATE.accountListShow;
	}

	[Fact]
	public void BarShowsTheSavedCoinsAndStarsAndTheTotalAfterAFinish () {
		PlayerPrefs.SetInt ("coinCount", 120);
		PlayerPrefs.SetInt ("starCount", 7);
		playStarted ();
		bar = controler.commonClickUI;
		Assert.Equal ("120", bar.coinText.text);
		Assert.Equal ("7", bar.starText.text);
		// The bar keeps showing 120 at the finish and shows 200 only once the result screen is up.
		enter (built<EndTrigger> ().gameObject);
		Assert.Equal ("120", bar.coinText.text);
		PlayerLoop.Run (2.6f);
		Assert.True (controler.ct_result.isResult);
		Assert.Equal ("200", bar.coinText.text);
		Assert.Equal ("7", bar.starText.text);
	}

	[Fact]
	public void StoreStartsAPurchaseThatStaysUnpaidAndHoldsOtherTaps () {
		playWithBar ();
		tap (bar.addCoinPic);
		StoreUI store = bar.storeUi;
		Assert.True (bar.isPurchase);
		Assert.True (store.gameObject.active);
		// The third goods button, at index 2, is labeled with product_3 and its price.
		Assert.Equal ("product_3  $9.99", store.goodsButton[2].guiText.text);
		Assert.Contains ("Android: clickStoreFlurrySend(click store from up add!)", log.ToString ());
		tap (store.goodsButton[2].guiTexture);
		Assert.Contains ("Android: purchaseFlurrySend(purchase start: 2)", log.ToString ());
		Assert.Contains ("Android: purchase(2)", log.ToString ());
		// While a purchase is open, an ad tap plays no reward video.
		tap (bar.adPic);
		Assert.DoesNotContain ("reward video", log.ToString ());
		// An unpaid purchase adds no coins, even after 5 seconds.
		PlayerLoop.Run (5);
		Assert.Equal (0, FileData.coinCount);
		tap (store.closeButton.guiTexture);
		Assert.False (bar.isPurchase);
		Assert.False (store.gameObject.active);
		// Id 6 is rejected with an error log, and no purchase call reaches the Android side.
		BillManager.instance.callBilling (6, bar);
		Assert.Contains ("Error: callBilling error: wrong id", log.ToString ());
		Assert.DoesNotContain ("purchase(6)", log.ToString ());
	}

	[Fact]
	public void ACreditedPurchaseAddsItsCoinsAndRemovesAdsBeyondTheFirst () {
		playWithBar ();
		BillManager.instance.callBilling (2, bar);
		// product_1 brings the total to 14000 but does not turn off ads.
		BillManager.instance.onPurcaseSuccess ("product_1");
		Assert.Equal (14000, PlayerPrefs.GetInt ("coinCount"));
		Assert.False (FileData.isAddFree);
		// product_3 raises the total from 14000 to 98000 and turns off ads.
		BillManager.instance.onPurcaseSuccess ("product_3");
		Assert.Equal (98000, PlayerPrefs.GetInt ("coinCount"));
		Assert.Equal ("98000", bar.coinText.text);
		Assert.True (FileData.isAddFree);
		Assert.Contains ("Android: purchaseFlurrySend(purchase end: 2)", log.ToString ());
	}

	[Fact]
	public void AdRewardPaysOnATouchAndAdPartsHideWithoutAnActivity () {
		playWithBar ();
		Assert.Equal ("adAvailable", bar.adPic.texture.name);
		Assert.False (bar.ADRewardObj.active);
		tap (bar.adPic);
		Assert.Contains ("Ad SDK: reward video played", log.ToString ());
		// The reward object shows one frame after the video, but nothing is paid until a touch.
		PlayerLoop.Frame ();
		Assert.True (bar.ADRewardObj.active);
		Assert.Equal (0, FileData.coinCount);
		Input.touchCount = 1;
		// The touch pays 280 coins, and the object hides on the frame after that.
		PlayerLoop.Frame ();
		Assert.Equal (280, PlayerPrefs.GetInt ("coinCount"));
		Assert.Equal ("280", bar.coinText.text);
		PlayerLoop.Frame ();
		Assert.False (bar.ADRewardObj.active);
		// Once currentActivity is null, the next frame hides the ad picture and its text.
		Platform.currentActivity = null;
		PlayerLoop.Frame ();
		Assert.False (bar.adPic.gameObject.active);
		Assert.False (bar.adText1.gameObject.active);
	}

	[Fact]
	public void TapsPassOrWaitByTheScreensSignAndState () {
		playWithBar ();
		Assert.True (bar.checkCanTouch ());
		controler.resultClickUI.resultState = ResultClickUI.STATE.hide;
		// Under the first sign the hide state blocks taps, so tapping the coin icon opens no
		// purchase.
		Assert.False (bar.checkCanTouch ());
		tap (bar.addCoinPic);
		Assert.False (bar.isPurchase);
		bar.setSign (42);
		Assert.True (bar.checkCanTouch ());
		// Under sign 42 a limited die screen blocks taps, but under sign 43 it does not.
		controler.dieClickUI.isLimit = true;
		Assert.False (bar.checkCanTouch ());
		bar.setSign (43);
		bar.mainUi = new GameObject ().AddComponent<MainUI> ();
		Assert.True (bar.checkCanTouch ());
		bar.mainUi.state = MainUI.STATE.tips;
		Assert.False (bar.checkCanTouch ());
		bar.setSign (44);
		bar.chooseLevelDisplay = new GameObject ().AddComponent<ChooseLevelDisplay> ();
		bar.chooseLevelDisplay.chooseLevelList = new GameObject ().AddComponent<ChooseLevelList> ();
		Assert.True (bar.checkCanTouch ());
		bar.chooseLevelDisplay.chooseLevelList.myState = ChooseLevelList.STATE.scrolling;
		Assert.False (bar.checkCanTouch ());
		bar.chooseLevelDisplay.chooseLevelList.myState = ChooseLevelList.STATE.dragging;
		Assert.False (bar.checkCanTouch ());
		// Under sign 45, taps pass even though tips, dragging and isLimit are all still set.
		bar.setSign (45);
		Assert.True (bar.checkCanTouch ());
	}

	[Fact]
	public void BridgeReachesTheAndroidSideOnlyAfterItsInit () {
		// Before platFormInit these calls write nothing to the log, and the ads report not ready.
		Platform.rate ();
		Platform.callBilling (1);
		Assert.False (Platform.IsUnityAdsReady ());
		Assert.Equal ("", log.ToString ());
		Debug.isDebugBuild = true;
		// A debug build leaves currentActivity null. The release init that follows sets a launch
		// wait of 5.
		Platform.platFormInit ();
		Assert.Null (Platform.currentActivity);
		Debug.isDebugBuild = false;
		Platform.platFormInit ();
		Assert.Equal (5, Platform.lanuchWaitTime, 3);
		Platform.rate ();
		Platform.callBilling (1);
		Platform.lockMapFlurrySend ("map 2");
		// Of the two lockMapFlurrySend calls, only the first, "map 2", appears in the expected
		// log.
		Platform.lockMapFlurrySend ("map 3");
		Assert.Equal (0, Platform.getDailyBonusDay ());
		Assert.False (Platform.isCanShowBonus ());
		Assert.False (Platform.IsLowSDK ());
		Platform.hideFakeLoading ();
		// rate () writes both internalGetLeftTime and internalDirectToMarket. The trailing ""
		// stands for the final newline, and "\r" is stripped so that line endings do not matter.
		Assert.Equal (string.Join ("\n", "Android: startBilling()", "Android: internalGetLeftTime()", "Android: internalDirectToMarket()",
			"Android: purchase(1)", "Android: lockMapFlurrySend(map 2)", "Android: internalGetDailyBonusDay()", "Android: internalCanShowBonus()",
			"Android: IsLowSDK()", "Android: internalHideFakeLoading()", ""), log.ToString ().Replace ("\r", ""));
	}
}
