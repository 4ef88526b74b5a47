using UnityEngine;

/// <summary>
/// The store: BillManager's goods with their prices, and a close button.
/// </summary>
public class StoreUI : BaseUILogic {
	public CommonClickUI commonClickUi;
	public ClickButton[] goodsButton = new ClickButton[BillManager.GOODS_COUNT];
	public ClickButton closeButton;

	// Goods are the children "goods0" to "goods5"; the child "close" closes the store.
	public void init () {
		foreach (Transform tran in transform) {
			if (tran.name.Equals ("close")) {
				closeButton = addButton (tran, -1);
			} else if (tran.name.StartsWith ("goods")) {
				int i = int.Parse (tran.name.Substring (5));
				goodsButton[i] = addButton (tran, i);
			}
		}
	}

	ClickButton addButton (Transform tran, int sign) {
		ClickButton button = tran.gameObject.AddComponent<ClickButton> ();
		button.sign = sign;
		commonCubeButtonAnimationSet (button);
		commonClickButtonDelegateSet (button);
		return button;
	}

	public void displayStoreUi () {
		gameObject.SetActiveRecursively (true);
		for (int i = 0; i < BillManager.GOODS_COUNT; i++) {
			goodsButton[i].guiText.text = BillManager.GOODS_ID[i] + "  $" + BillManager.GOODS_PRICE[i];
		}
	}

	public override void commonTapButton (BaseButton obj) {
		if (obj == closeButton) {
			gameObject.SetActiveRecursively (false);
			commonClickUi.isPurchase = false;
		} else {
			BillManager.instance.callBilling (((ClickButton)obj).sign, commonClickUi);
		}
	}
}
