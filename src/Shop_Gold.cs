/*
 * Shows one gold-for-gems offer and, when tapped, fills and opens the shared BuyItemHint dialog.
 * Show_goods stores the offer Id, which later indexes Res.ShopGoldInfos for prices. GotGoldPay
 * compares the saved gem balance with that price and passes 0 (enough) or 1 (short) to
 * BuyGoldInShop. BuyGoldInShop writes the prompt in the current language and hands the dialog a
 * goldid.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shop_Gold : MonoBehaviour {
	public Text goods_count;//需要的金币数量
	public Text goods_pay;//支付需要的数量
	public Image goods_icon;
	private int goldid;

	public void Show_goods(ShopGoldInfo goldinfo){
		goldid = goldinfo.Id;
		goods_pay.text = goldinfo.NeedStone.ToString ();
		goods_count.text = goldinfo.Gold.ToString ();
		goods_icon.sprite = Resources.Load<Sprite> ("shop/goods/gold_" + goldinfo.Id);
		goods_icon.SetNativeSize ();
	}
	public void GotGoldPay(){
		// A missing balance key reads as 0, so any offer that needs gems goes to the shortfall
		// prompt.
		if (CryptoPrefs.GetInt ("cat1_coin_money", 0) >= Res.ShopGoldInfos [goldid].NeedStone) {
			//可以购买
			//钻石购买
			BuyGoldInShop(0);
		} else {

			//，询问是否购买
			BuyGoldInShop(1);
		}
	}
	public void BuyGoldInShop(int type){
		// The dialog is activated for any type. A value other than 0 or 1 leaves its text and
		// buttons as they were.
		GameObject.Find ("Canvas").transform.Find ("BuyItemHint").gameObject.SetActive (true);
		if (type == 0) {
			if (GameObject.Find ("GameData").GetComponent<GameRoot> ().IsChinese) {
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<Text> ().text = "是否花费" + Res.ShopGoldInfos [goldid].NeedStone + "钻石  购买" + Res.ShopGoldInfos [goldid].Gold + "金币";
				// Each language has its own confirm button, btn or btn_e, and only that one is
				// left active.
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive (true);
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive (false);
			} else {
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<Text> ().text = "You still need " +Res.ShopGoldInfos [goldid].Gold + " coins. Do you want to use "+ Res.ShopGoldInfos [goldid].NeedStone + " gems to buy";
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive (true);
			}
			GameObject.Find ("Canvas").transform.Find ("BuyItemHint").GetComponent<BuyItemHint> ().goldid = goldid;
		}else if (type == 1) {
			if (GameObject.Find ("GameData").GetComponent<GameRoot> ().IsChinese) {
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<Text> ().text = "钻石不足，是否购买？";
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive (true);
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive (false);
			} else {
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive (true);
				GameObject.Find ("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<Text> ().text = "Not enough gems. Do you want to buy more?";
			}
			// When gems are short, the dialog gets goldid 0 instead of this offer's Id.
			GameObject.Find ("Canvas").transform.Find ("BuyItemHint").GetComponent<BuyItemHint> ().goldid = 0;
		}
	}
}
