/*
 * Animates one of three reward cards in a magic draw. Open_Magic pays with a magic charge or 100
 * gold, picks a random reward index from 0 to 2 and reports it to GameRoot.ShowEatherMagic. Update
 * then slides this card to x = 0 and turns it to 90° around Y before open_magic_reward reveals the
 * prize. The cards that were not picked get ShowMagicRewardNoGet; two seconds later they flip in
 * the same way and open_other_reward shows them. Rewards are read from CryptoPrefs keys
 * cat1_magic_reward{n}, an index into Res.RewardInfos, and cat1_magic_reward{n}_count.
 */
using UnityEngine;
using UnityEngine.UI;

public class magicreward : MonoBehaviour
{

		private GameRoot UI_GameRoot;
		private RewardInfo reward;
		public Image Icon;
		public GameObject Effect;
		public Text Reward_Count;
		public Animator Anima;
		public GameObject IconTT;
		public Image ItemIcon;
		public GameObject OpenBg;

		private int rewardcount;
		private int select_reward;
		private GameObject _GameData;
		private AnimatorStateInfo stateinfo;
		/// <summary>
		/// Card slot from ShowMagicReward; it picks the "CreateReward n" animation and whether
		/// ShowMagicRewardNoGet moves this card.
		/// </summary>
		private int turnoverid;
		private bool isopenreward;
		private bool isshowreward;
		/// <summary>
		/// Latches once a flip completes, after which Update stops all movement.
		/// </summary>
		private bool isgetreward;
		/// <summary>
		/// Target x for a sideways slide; 0 means no slide is pending.
		/// </summary>
		private int  IsMoveReward;
		void Awake ()
		{
				UI_GameRoot = GameObject.Find ("GameData").GetComponent<GameRoot> ();
				_GameData = GameObject.Find ("GameData");
				GetComponent<Button> ().onClick.AddListener (Open_Magic);
		}


		void Update ()
		{
				if (!isgetreward) {
				if (isopenreward) {
					if (transform.localPosition.x != 0) {
						Vector3 tar = new Vector3 (0, -25, 0);
						// Steps of at most 40 units per frame, so a card at x = -540 reaches 0 in
						// 14 frames.
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, tar, 40);
						}else{
						Quaternion tar = Quaternion.Euler (0, 90, 0);
						// Turns 4° per frame, so a card starting unrotated reaches 90° after 23
						// frames.
						transform.localRotation = Quaternion.RotateTowards (transform.localRotation, tar, 4);
						if (transform.localRotation == tar) {
						isgetreward = true;
						open_magic_reward ();
						}
						}
				}

						if (isshowreward) {
								Quaternion tar = Quaternion.Euler (0, 90, 0);
								transform.localRotation = Quaternion.RotateTowards (transform.localRotation, tar, 4);
								if (transform.localRotation == tar) {
										isgetreward = true;
										open_other_reward ();
								}
						}

						if(IsMoveReward!=0){
						// Clears itself when the card reaches the target x, which stops the slide.
						if(transform.localPosition.x!=IsMoveReward){
						Vector3 tar = new Vector3 (IsMoveReward, -25, 0);
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, tar, 40);
						}else{
						IsMoveReward = 0;
						}
						}
				}
		
		}

		public void ShowMagicReward (RewardInfo cur_reward, int animaid)
		{
				reward = cur_reward;
				turnoverid = animaid;
				rewardcount = CryptoPrefs.GetInt ("cat1_magic_reward" + animaid + "_count");
				Anima.Play ("CreateReward " + animaid);
				// The price tag IconTT is shown only when no magic charges remain, because opening
				// will then cost gold.
				if (CryptoPrefs.GetInt ("cat1_magic_count", 0) <= 0) {
						IconTT.gameObject.SetActive (true);
				} else {
						IconTT.gameObject.SetActive (false);
				}
				if (UI_GameRoot.IsChinese) {
						IconTT.transform.Find ("TT").gameObject.SetActive (true);
						IconTT.transform.Find ("TT_e").gameObject.SetActive (false);
				} else {
						IconTT.transform.Find ("TT").gameObject.SetActive (false);
						IconTT.transform.Find ("TT_e").gameObject.SetActive (true);
				}


				ItemIcon.sprite = Resources.Load<Sprite> ("Props/prop_" + reward.Itemid);

				Reward_Count.text = "X" + rewardcount;
				ItemIcon.SetNativeSize ();
				OpenBg.gameObject.SetActive (true);

		}

		public void ShowRewardBG ()
		{
				OpenBg.gameObject.SetActive (false);
		}

		void Show_Eather_Magic ()
		{
				_GameData.GetComponent<GameRoot> ().ShowEatherMagic (select_reward, turnoverid);

		}

		//显示未选择的物体
		public void ShowMagicRewardNoGet (int otherid, int positionid)
		{
				Anima.enabled = false;
				if (turnoverid == 1) {
			if (positionid == 0) {
			// Only the slot-1 card slides, to -540 for position 0 or +540 for position 2; other
			// position ids leave it in place.
			IsMoveReward = -540;
		} else if (positionid == 2) {
						IsMoveReward = 540;
				}
				}



				ItemIcon.sprite = Resources.Load<Sprite> ("Props/prop_" + Res.RewardInfos [CryptoPrefs.GetInt ("cat1_magic_reward" + otherid, 0)].Itemid);
				ItemIcon.SetNativeSize ();
				Reward_Count.text = "X" + CryptoPrefs.GetInt ("cat1_magic_reward" + otherid + "_count");
				// Starts the reveal flip two seconds later through isshowreward.
				Invoke ("GetIsShowReward", 2f);

		}

		void GetIsShowReward ()
		{
				isshowreward = true;
		}

		void Open_Magic ()
		{
				// Free charges are spent before gold; the two paying branches differ only in what
				// they deduct.
				if (CryptoPrefs.GetInt ("cat1_magic_count", 0) > 0) {
						GameObject.Find ("Canvas").transform.Find ("MagicCat/CountText").gameObject.SetActive (false);
						// Random.Range with int bounds excludes the maximum, so the result is 0, 1
						// or 2.
						select_reward = Random.Range (0, 3);
						isopenreward = true;
						Anima.enabled = false;
						CryptoPrefs.SetInt ("cat1_magic_count", CryptoPrefs.GetInt ("cat1_magic_count", 0) - 1);
						UI_GameRoot.SyncCoins ();
						UI_GameRoot.SyncMagicPoint ();
						Show_Eather_Magic ();
						UI_GameRoot.magic_shade.gameObject.SetActive (true);
				} else if (CryptoPrefs.GetInt ("cat1_coin_golds", 0) >= 100) {
						GameObject.Find ("Canvas").transform.Find ("MagicCat/CountText").gameObject.SetActive (false);
						select_reward = Random.Range (0, 3);
						isopenreward = true;
						Anima.enabled = false;
						CryptoPrefs.SetInt ("cat1_coin_golds", CryptoPrefs.GetInt ("cat1_coin_golds", 0) - 100);
						UI_GameRoot.SyncCoins ();
						UI_GameRoot.SyncMagicPoint ();
						Show_Eather_Magic ();
						UI_GameRoot.magic_shade.gameObject.SetActive (true);
				} else {
						// Neither a charge nor 100 gold is available, so nothing is deducted or
						// opened.
						UI_GameRoot.GoldLess ();
				}
		}

		void open_other_reward ()
		{
				Anima.enabled = false;
				transform.rotation = new Quaternion (0f, 0f, 0f, 0f);

				OpenBg.gameObject.SetActive (true);
		IconTT.gameObject.SetActive (false);
		}

		void open_magic_reward ()
		{
				//左翻
				Anima.enabled = false;
				transform.rotation = new Quaternion (0f, 0f, 0f, 0f);

				transform.localScale = new Vector3 (1.2f, 1.2f, 1);
				OpenBg.gameObject.SetActive (true);
				UI_GameRoot.Got_Prop_Buffer.Clear ();
				UI_GameRoot.magic_close.gameObject.SetActive (false);
				_GameData.GetComponent<AudioController> ().PlayGameSound (13, 5f, false);
		IconTT.gameObject.SetActive (false);
	
		// Entries have the form itemid&count; item 5 with count 3 gives "5&3". The buffer is
		// cleared first, so it holds only this prize.
		UI_GameRoot.Got_Prop_Buffer.Add (Res.RewardInfos [CryptoPrefs.GetInt ("cat1_magic_reward" + select_reward)].Itemid + "&" + CryptoPrefs.GetInt ("cat1_magic_reward" + select_reward + "_count"));
			
				Reward_Count.text = "X" + CryptoPrefs.GetInt ("cat1_magic_reward" + select_reward + "_count");
				
				UI_GameRoot.magic_shade.gameObject.SetActive (true);
				UI_GameRoot.got_magic_btn.gameObject.SetActive (true);
				ItemIcon.sprite = Resources.Load<Sprite> ("Props/prop_" + Res.RewardInfos [CryptoPrefs.GetInt ("cat1_magic_reward" + select_reward)].Itemid);
				ItemIcon.SetNativeSize ();
				Effect.gameObject.SetActive (true);
				GameObject.Find ("Canvas").transform.Find ("MagicCat/OpenEffect").gameObject.SetActive (true);
				_GameData.GetComponent<AudioController> ().PlayGameSound (34, 5f, false);
		}





}
