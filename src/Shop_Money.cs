/*
 * Shows one gem pack from a ShopMoneyInfo and starts a store payment when tapped, using the pack
 * Id stored by Show_goods.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shop_Money : MonoBehaviour {
	public Text moneys_count;
	public Text moneys_pay;//支付需要的数量
	public GameObject IsHot;
	public Image moneys_icon;
	private int pid;
	public void Show_goods(ShopMoneyInfo moneyinfo){
		pid = moneyinfo.Id;
		moneys_pay.text = moneyinfo.Money.ToString ();
		// A Stone of 0 leaves the count blank. Only pack 6 uses a language-specific icon, with an
		// "_e" suffix for English.
		if (moneyinfo.Stone == 0) {
			moneys_count.text = string.Empty;
		} else {
			moneys_count.text = moneyinfo.Stone.ToString ();
		}
		if (moneyinfo.Id == 6) {
			if (GameObject.Find ("GameData").GetComponent<GameRoot> ().IsChinese) {
				moneys_icon.sprite = Resources.Load<Sprite> ("shop/goods/stone_" + 6);
			} else {
				moneys_icon.sprite = Resources.Load<Sprite> ("shop/goods/stone_" + 6 + "_e");
			}
		} else {
			moneys_icon.sprite = Resources.Load<Sprite> ("shop/goods/stone_" + moneyinfo.Id);
		}
		moneys_icon.SetNativeSize ();
		if (moneyinfo.IsHot == 1) {
			IsHot.SetActive (true);
		} else {
			IsHot.SetActive (false);
		}
	}
	public void GotMoneyPay(){
		// The product string ends with the pack Id, so Id 3 appends "3".
		GamePay.GetInstance ().PayGoogle ("com.fenrelin.virtualcat.free.item" + pid);
	}
}
