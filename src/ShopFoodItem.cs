/*
 * Renders one shop slot for either a food or a toy and handles the tap that buys it. ShowFood or
 * ShowToy must run before PayFood. They store the item, set prop_type (0 food, 1 toy) and turn on
 * the Locking overlay when the saved level is below the item's unlock level. PayFood reads that
 * overlay to choose between paying to unlock and buying. A purchase deducts the saved balance,
 * grants one item through GameRoot and launches a sprite under ShoppingTrolley.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopFoodItem : MonoBehaviour {
	//ShopInfo 需要显示的东西，故画一个GameObject。赋予它需要显示的图片，文字等贴图。贴图名称对应好。
	public Image FoodIcon;
	public Image Locking;
	public Text LockText;
	public Text Name;
	private  FoodInfo curfood; 
	private  ToyInfo curtoy;
	public GameObject _GameData;
	public Text FoodPrice;

	public GameObject goldtype;
	public GameObject moneytype;

	public Transform ShoppingTrolley;

	private int prop_type;
	public void ShowFood(FoodInfo food){
		FoodIcon.gameObject.SetActive (true);
		curfood = food;
		prop_type = 0;
		FoodIcon.sprite = Resources.Load<Sprite>("Props/prop_"+food.ItemId);
		FoodIcon.SetNativeSize ();
		// A missing level key reads as 0. For example, level 3 against UnLocked 5 shows the lock
		// and hides the price.
		if(CryptoPrefs.GetInt("cat1_property_level", 0)<curfood.UnLocked){
			Locking.gameObject.SetActive (true);
			FoodPrice.gameObject.SetActive (false);
			if (_GameData.GetComponent<GameRoot> ().IsChinese) {
				LockText.text = curfood.UnLocked+"级解锁";
			} else {
				LockText.text = "Unlock at level "+curfood.UnLocked;
			}
		}else{
			Locking.gameObject.SetActive (false);
			FoodPrice.gameObject.SetActive (true);
		}
		// Both branches clear the name, so the label is empty in either language.
		if (_GameData.GetComponent<GameRoot> ().IsChinese) {
			Name.text = string.Empty;
		} else {
			Name.text = string.Empty;
		}
		FoodPrice.text = food.Gold.ToString ();
		// MoneyType 1 shows the gold icon. Any other value shows the second currency icon, and
		// PayFood then charges cat1_coin_money.
		if(food.MoneyType==1){
			goldtype.gameObject.SetActive(true);
			moneytype.gameObject.SetActive(false);
		}else{
			goldtype.gameObject.SetActive(false);
			moneytype.gameObject.SetActive(true);
		}
	}

	public void ShowToy(ToyInfo toy){
		FoodIcon.gameObject.SetActive (true);
		curtoy = toy;
		prop_type = 1;
		FoodIcon.sprite = Resources.Load<Sprite>("Props/prop_"+toy.ItemId);
		FoodIcon.SetNativeSize ();
		if(CryptoPrefs.GetInt("cat1_property_level", 0)<curtoy.UnLocked){
			Locking.gameObject.SetActive (true);
			FoodPrice.gameObject.SetActive (false);
			if (_GameData.GetComponent<GameRoot> ().IsChinese) {
				LockText.text = curtoy.UnLocked+"级解锁";
			} else {
				LockText.text = "Unlock at level "+curtoy.UnLocked;
			}
		}else{
			Locking.gameObject.SetActive (false);
			FoodPrice.gameObject.SetActive (true);
		}
		if (_GameData.GetComponent<GameRoot> ().IsChinese) {
			Name.text = string.Empty;
		} else {
			Name.text = string.Empty;
		}
		FoodPrice.text = toy.Gold.ToString ();

		// Toys always show the gold icon, and PayFood always charges gold for them.
		goldtype.gameObject.SetActive(true);
		moneytype.gameObject.SetActive(false);

	}
	public void PayFood(){
		if (Locking.gameObject.activeSelf) {
			if (prop_type == 0) {
				// A locked item offers an unlock at a tenth of its price using integer division,
				// so Gold 95 gives 9. The early return skips the purchase sound.
				int youhui = curfood.Gold / 10;
				_GameData.GetComponent<GameRoot> ().BuyUnLockGoods (youhui,curfood.ItemId,0);
			} else {
				int youhui = curtoy.Gold / 10;
				_GameData.GetComponent<GameRoot> ().BuyUnLockGoods (youhui,curtoy.ItemId,0);
			}
			return;
		} else {
			if (prop_type == 0) {
				if (curfood.MoneyType == 1) {
					// A balance equal to the price is enough, so 100 gold buys a 100-gold item and
					// leaves 0. The item is granted before the new balance is written, and
					// SyncCoins runs after that.
					if (CryptoPrefs.GetInt ("cat1_coin_golds", 0) >= curfood.Gold) {
						_GameData.GetComponent<GameRoot> ().GotProps (curfood.ItemId, 1);
						CryptoPrefs.SetInt ("cat1_coin_golds", CryptoPrefs.GetInt ("cat1_coin_golds", 0) - curfood.Gold);
						_GameData.GetComponent<GameRoot> ().SyncCoins ();
						BuyFoodAnima (curfood.ItemId);
					} else {
						_GameData.GetComponent<GameRoot> ().GoldLess ();
					}
				} else {
					if (CryptoPrefs.GetInt ("cat1_coin_money", 0) >= curfood.Gold) {
						_GameData.GetComponent<GameRoot> ().GotProps (curfood.ItemId, 1);
						CryptoPrefs.SetInt ("cat1_coin_money", CryptoPrefs.GetInt ("cat1_coin_money", 0) - curfood.Gold);
						_GameData.GetComponent<GameRoot> ().SyncCoins ();
						BuyFoodAnima (curfood.ItemId);
					} else {
						_GameData.GetComponent<GameRoot> ().StoneLess ();
					}
				}
			} else {
				if (CryptoPrefs.GetInt ("cat1_coin_golds", 0) >= curtoy.Gold) {
					_GameData.GetComponent<GameRoot> ().GotProps (curtoy.ItemId, 1);
					CryptoPrefs.SetInt ("cat1_coin_golds", CryptoPrefs.GetInt ("cat1_coin_golds", 0) - curtoy.Gold);
					_GameData.GetComponent<GameRoot> ().SyncCoins ();
					BuyFoodAnima (curtoy.ItemId);
				} else {
					_GameData.GetComponent<GameRoot> ().GoldLess ();
				}
			}
		}
		// This line is reached after both a purchase and a shortfall, so the sound plays either
		// way.
		_GameData.GetComponent<AudioController>().PlayGameSound(73,5,false);
	}
	/// <summary>
	/// Only the icon and texts are cleared. The lock overlay, currency icons and stored item keep
	/// their last state.
	/// </summary>
	public void ClearFood(){
		FoodIcon.gameObject.SetActive (false);
		Name.text = string.Empty;
		FoodPrice.text = string.Empty;
	}
	public void BuyFoodAnima(int foodid){
		GameObject ItemEffect = Instantiate (Resources.Load ("food_buy_item"))as GameObject;
		ItemEffect.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Props/prop_" + foodid);
		// SetParent keeps the world transform by default, so scale, position and rotation are
		// reset after it. The position reuses this slot's local coordinates in the trolley's
		// space.
		ItemEffect.transform.SetParent (ShoppingTrolley);
		ItemEffect.transform.localScale = new Vector3 (1f, 1f, 1f);
		ItemEffect.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x,gameObject.transform.localPosition.y, 0);
		ItemEffect.transform.localEulerAngles = new Vector3 (0, 0, 0);
		ItemEffect.GetComponent<flytocar> ().StartMove(new Vector2(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y));
	}
}
