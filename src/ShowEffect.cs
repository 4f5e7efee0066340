/*
 * Shows the popup that follows a level-up or a reward and applies the reward when the popup
 * closes. ShowEffects stores the item, count and mood bonus in fields, hides a flagged banner,
 * scales the eight effect transforms and fills either the level-up panel or the got-item panel.
 * CloseEffect later reads those fields to grant items, raise the play value and resync GameRoot.
 * It reads GameRoot and CatController from its own object and plays sounds through _GameData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ShowEffect : MonoBehaviour {
	public GameObject EffectsGameObject;
	public GameObject effect_levelup;
	public GameObject ellect_gotitem;
	public Image gotitem;
	private int effect_type;
	private int MoodCount;
	public Text catlevel;
	public Text rewardcount,moodtext;
	public GameObject GoldEffect;
	public GameObject ItemEffect;

	public Transform effect1,effect2,effect3,effect4,effect5,effect6,effect7,effect8;

	public Image prop_one,prop_team1,prop_team2;
	public Text gold_count;
	public GameObject UnLock_Btn,UnLock_Btn_e;
	public GameObject _GameData;
	List<int> unlockitems = new List<int>();
	private int curitemid,curcount;
	public void ShowEffects(int type,int itemid,int count,int moodcount = 0){
		EffectsGameObject.gameObject.SetActive (true);
		// The banner is hidden only if GameRoot's flag says one is up. The flag is cleared so that
		// CloseEffect can show the banner again.
		if (gameObject.GetComponent<GameRoot> ().IsBannerAD) {
			GamePay.GetInstance ().HideBannerAD ();
			gameObject.GetComponent<GameRoot> ().IsBannerAD = false;
		}
		curitemid = itemid;
		curcount = count;
		MoodCount = moodcount;
		effect_type = type;
		// Rooms 0 and 3 keep the effects at scale 1, and every other room enlarges them to 1.5.
		if (gameObject.GetComponent<GameRoot> ().roomid == 0 || gameObject.GetComponent<GameRoot> ().roomid == 3) {
			seteffectscale (1f);
		} else {
			seteffectscale (1.5f);
		}
		if (type == 0) {
			unlockitems.Clear ();
			GoldEffect.gameObject.SetActive (false);
			ItemEffect.gameObject.SetActive (true);
			prop_one.gameObject.SetActive (false);
			prop_team1.gameObject.SetActive (false);
			prop_team2.gameObject.SetActive (false);
			UnLock_Btn.gameObject.SetActive (true);
			UnLock_Btn_e.gameObject.SetActive (true);
			effect_levelup.gameObject.SetActive (true);
			ellect_gotitem.gameObject.SetActive (false);
			catlevel.text = CryptoPrefs.GetInt ("cat1_property_level", 0).ToString();
			// The level shown and the reward index both come from the saved level, read at call
			// time.
			gold_count.text = "+"+Res.PropertyInfos [CryptoPrefs.GetInt ("cat1_property_level", 0)].RewardCount;
			_GameData.GetComponent<AudioController> ().PlayGameSound (13, 5, false);
			// The loop reads keys 1 through Count inclusive and collects each prop whose unlock
			// level equals the saved level.
			for (int i = 1; i < Res.UnLockedPropInfos.Count+1; i++) {
				if (Res.UnLockedPropInfos [i].UnLocked == CryptoPrefs.GetInt ("cat1_property_level", 0)) {
					unlockitems.Add (Res.UnLockedPropInfos [i].PropId);
				}
			}
			// One unlock fills the single icon, and two fill the pair. Zero, or more than two,
			// hides both unlock buttons and closes the popup by itself after 4 seconds. In the
			// other cases CloseEffect runs only when it is called from outside.
			if (unlockitems.Count == 1) {
				prop_one.gameObject.SetActive (true);
				prop_one.sprite = Resources.Load<Sprite> ("Props/prop_" + unlockitems [0]);
			} else if(unlockitems.Count == 2) {
				prop_team1.gameObject.SetActive (true);
				prop_team2.gameObject.SetActive (true);
				prop_team1.sprite = Resources.Load<Sprite> ("Props/prop_" + unlockitems [0]);
				prop_team2.sprite = Resources.Load<Sprite> ("Props/prop_" + unlockitems [1]);
			}else{
				UnLock_Btn.gameObject.SetActive (false);
				UnLock_Btn_e.gameObject.SetActive (false);
				Invoke ("CloseEffect", 4f);
			}
		} else {
			// Item id 1 shows the gold picture at 250x200 with both titles hidden. Any other id
			// shows its prop sprite at 350x350 with both titles shown.
			if (itemid == 1) {
				GoldEffect.gameObject.SetActive (true);
				ItemEffect.gameObject.SetActive (false);
				gotitem.sprite = Resources.Load<Sprite> ("shop/goods/gold_2");
				gotitem.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250f,200f);
				GameObject.Find ("Canvas").transform.Find ("LevelUp/gotitem_bg/cn/tittle").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("LevelUp/gotitem_bg/en/tittle_en").gameObject.SetActive (false);
			} else {
				GoldEffect.gameObject.SetActive (false);
				ItemEffect.gameObject.SetActive (true);
				gotitem.sprite = Resources.Load<Sprite> ("Props/prop_" + itemid);
				gotitem.GetComponent<RectTransform> ().sizeDelta = new Vector2 (350f,350f);
				GameObject.Find ("Canvas").transform.Find ("LevelUp/gotitem_bg/cn/tittle").gameObject.SetActive (true);
				GameObject.Find ("Canvas").transform.Find ("LevelUp/gotitem_bg/en/tittle_en").gameObject.SetActive (true);
			}
			effect_levelup.gameObject.SetActive (false);
			ellect_gotitem.gameObject.SetActive (true);
			_GameData.GetComponent<AudioController> ().PlayGameSound (13, 5, false);
			rewardcount.text ="x"+ count;
			if(moodcount>0){
				if (gameObject.GetComponent<GameRoot> ().IsChinese) {
					moodtext.text = "心情值增加 "+moodcount+"  点";
				} else {
					moodtext.text = "Mood Index increased "+moodcount+" points.";
				}
			}else{
				moodtext.text = string.Empty;
			}
		}
	}
	void seteffectscale(float curscale){
		effect1.localScale = new Vector3 (curscale,curscale,curscale);
		effect2.localScale = new Vector3 (curscale,curscale,curscale);
		effect3.localScale = new Vector3 (curscale,curscale,curscale);
		effect4.localScale = new Vector3 (curscale,curscale,curscale);
		effect5.localScale = new Vector3 (curscale,curscale,curscale);
		effect6.localScale = new Vector3 (curscale,curscale,curscale);
		effect7.localScale = new Vector3 (curscale,curscale,curscale);
		effect8.localScale = new Vector3 (curscale,curscale,curscale);
	}
	public void CloseEffect(){
		_GameData.GetComponent<AudioController> ().PlayGameSound (70, 5, false);
		EffectsGameObject.gameObject.SetActive (false);
		// The banner returns only when the Rate panel is closed, the room is not 4, AllGameObject
		// is active and no banner is flagged as up.
		if (!GameObject.Find ("Canvas").transform.Find ("Rate").gameObject.activeSelf && gameObject.GetComponent<GameRoot> ().roomid != 4 && GameObject.Find ("MainGame").transform.Find ("AllGameObject").gameObject.activeSelf && !gameObject.GetComponent<GameRoot> ().IsBannerAD) {
			GamePay.GetInstance ().MyShowToast ();
			gameObject.GetComponent<GameRoot> ().IsBannerAD = true;
		}
		// The stored item and count are granted after a level-up too, using whatever values
		// ShowEffects received.
		gameObject.GetComponent<GameRoot> ().GotProps (curitemid,curcount);
		if (MoodCount > 0) {
			// A mood bonus moves Cat_Play_Value up by MoodCount, so 40 with a bonus of 10 targets
			// 50. The jigsaw is also closed.
			gameObject.GetComponent<GameRoot> ().value_change (gameObject.GetComponent<GameRoot> ().Cat_Play_Value, gameObject.GetComponent<GameRoot> ().Cat_Play_Value+MoodCount,1);
			_GameData.GetComponent<JigsawManager> ().CloseJigsaw ();
		}
		// Food items are resynced only after an item popup, while coins are resynced after both
		// kinds.
		if (effect_type != 0) {
			gameObject.GetComponent<GameRoot> ().SyncFoodItems ();
		}
			gameObject.GetComponent<GameRoot> ().SyncCoins ();
		if(gameObject.GetComponent<CatController>().CatStateAnima==11){
			gameObject.GetComponent<CatController> ().CloseTimeEffect();
		}
		// Step 13 is handled once because it is rewritten to 50. The five cat values reset to 50,
		// the guides and gift box are hidden, two effects switch on, and WaitSignShow is scheduled
		// 10 seconds later.
		if (CryptoPrefs.GetInt("cat1_newplay_step",0) == 13) {
			gameObject.GetComponent<CatController> ().CatStateAnima = 0;
			Invoke ("WaitSignShow", 10);
			CryptoPrefs.SetInt ("cat1_newplay_step", 50);
			GameObject.Find ("GameData").GetComponent<GameRoot> ().specialtime = 180f;
			GameObject.Find ("Canvas").transform.Find ("Guides").gameObject.SetActive (false);
			GameObject.Find ("MainGame").transform.Find ("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive (false);
			GameObject.Find ("MainGame").transform.Find ("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive (false);
			GameObject.Find ("GameData").GetComponent<GameRoot> ().Cat_Play_Value = 50;
			GameObject.Find ("GameData").GetComponent<GameRoot> ().Cat_Eat_Value = 50;
			GameObject.Find ("GameData").GetComponent<GameRoot> ().Cat_Bathe_Value = 50;
			GameObject.Find ("GameData").GetComponent<GameRoot> ().Cat_Shit_Value = 50;
			GameObject.Find ("GameData").GetComponent<GameRoot> ().Cat_Sleep_Value = 50;
			GameObject.Find ("Canvas").transform.Find ("MainUI/cointool/setting/effect").gameObject.SetActive (true);
			GameObject.Find ("MainGame").transform.Find ("AllGameObject/living_room/keting/game_machines/effect").gameObject.SetActive (true);
			GameObject.Find ("GameData").GetComponent<GameRoot> ().SyncTaskPoint();
			GameObject.Find ("GameData").GetComponent<GameRoot> ().SyncMagicPoint();
			GameObject.Find ("GameData").GetComponent<GameRoot> ().DiscountOn();
		}
	}
	void WaitSignShow(){
		gameObject.GetComponent<GameRoot> ().ManagerUI (11);
	}
}
