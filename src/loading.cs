/*
 * Runs the opening menu, which has three Canvas panels (start, cat selection and loading), and
 * keeps its settings in CryptoPrefs. Awake caches the panels, wires both select buttons, applies
 * language and music state, stretches the backgrounds and calls ad methods on the current Android
 * activity. start_game, guarded by IsStart, goes straight to the "StartLoading" scene when a saved
 * cat exists; otherwise it shows the selection panel. There SelectCatBtn writes a fresh save and
 * loads that scene. The Escape key is forwarded to the activity's onBackPressed, but only after
 * Awake has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
		private string _Name;
		private AsyncOperation _Async;
		private Image loadingimg;
		private Image loadingword;
		private Transform UI_root;

		private GameObject StartGame;
		private GameObject LoadingGame;
		private GameObject SelectGame;

		/// <summary>
		/// Cat chosen on the selection panel; SelectCatBtn saves it as player_cat1_catid.
		/// </summary>
		public int cat_id;
		private Button select_cat_btn;
		private Button select_cat_btn_e;

		private Text fillmengtext;
		/// <summary>
		/// Background height computed once in Awake from the screen aspect ratio.
		/// </summary>
		private float lashenheight;
		/// <summary>
		/// IsStart and IsSelect latch after the first press and are never cleared here, so repeated
		/// taps on start or select are ignored.
		/// </summary>
		private bool IsStart;
		private bool IsSelect;
		/// <summary>
		/// Set as the last step of Awake, so Update ignores Escape until the menu is fully set up.
		/// </summary>
		private bool loadgameend;


		private void Awake ()
		{
				UI_root = GameObject.Find ("Canvas").transform;

				StartGame = UI_root.Find ("Start").gameObject;
				LoadingGame = UI_root.Find ("Loading").gameObject;
				SelectGame = UI_root.Find ("Select").gameObject;
				loadingimg = UI_root.Find ("Loading/fillment").GetComponent<Image> ();
				loadingword = UI_root.Find ("Loading/LoadWord").GetComponent<Image> ();


				select_cat_btn = UI_root.Find ("Select/Buy").GetComponent<Button> ();
				select_cat_btn_e = UI_root.Find ("Select/Buy_e").GetComponent<Button> ();
				select_cat_btn.onClick.AddListener (SelectCatBtn);
				select_cat_btn_e.onClick.AddListener (SelectCatBtn);
				fillmengtext = UI_root.Find ("Loading/Text").GetComponent<Text> ();
				StartGame.gameObject.SetActive (true);
				LoadingGame.gameObject.SetActive (false);
				SelectGame.gameObject.SetActive (false);

				// testLangu must run after loadingword is assigned above, because it replaces that
				// image's sprite.
				ShowMusic ();

				testLangu ();

				float currentHeight = 980f;
				float currentScale = 1f;
				float screenScale = (float)Screen.width / Screen.height;
				// Width stays at 1920 and height follows the aspect ratio: a 1920x1080 screen
				// gives 980 * 1.7778 ≈ 1742.2.
				lashenheight = (currentHeight * screenScale) / currentScale;

				UI_root.Find ("Start/Bg").GetComponent<RectTransform> ().sizeDelta = new Vector2 (1920, lashenheight);
				UI_root.Find ("Select/Bg").GetComponent<RectTransform> ().sizeDelta = new Vector2 (1920, lashenheight);
				UI_root.Find ("Loading/BG").GetComponent<RectTransform> ().sizeDelta = new Vector2 (1920, lashenheight);

				// The integer division truncates: a 1280-wide screen gives 204800 / 1920 = 106.
				int iconW = System.Convert.ToInt32 (160 * Screen.width / 1920);
				SetIconAD (iconW, iconW);
				IsStart = false;
		// On first run the key is missing, so the banner is shown and 0 is stored; later runs show
		// it while the value stays 0, and any other stored value suppresses it.
		if (CryptoPrefs.HasKey ("Game_AD")) {
		if (CryptoPrefs.GetInt ("Game_AD", 0) == 0) {
				AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
				myObject.Call ("showBannerAD");
		}
		} else {
		AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
		myObject.Call ("showBannerAD");
		CryptoPrefs.SetInt ("Game_AD",0);
		}
				TestNetShowIcon ();

				loadgameend = true;
		}

		void SetIconAD (int w, int h)
		{
				// Places the icon at screen size minus icon size; on 1920x1080 with 160x160 it
				// sends "1760", "920", "160", "160".
				int x = Screen.width - w;
				int y = Screen.height - h;
				OpenIconAD (x.ToString (), y.ToString (), w.ToString (), h.ToString ());
		}

		void OpenIconAD (string x, string y, string w, string h)
		{
				AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
				myObject.Call ("showOptAD", x, y, w, h);
		}

		//更多游戏
		public void MoreGame ()
		{
				(UI_root).GetComponent<LoadAudioController> ().PlaySound (1, false);
				AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
				myObject.Call ("More");
		}

		public void ShowOffer ()
		{
				AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
				myObject.Call ("showOffer");
		}





		public void start_game ()
		{
				if (IsStart)
						return;
				IsStart = true;
				(UI_root).GetComponent<LoadAudioController> ().PlaySound (0, false);
				// Keeps the GameMusic object alive through the scene load that starttonext may
				// start.
				Object.DontDestroyOnLoad (GameObject.Find ("GameMusic"));
				starttonext ();
				AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
				myObject.Call ("hideOptAD");
		}


		/// <summary>
		/// A saved player_cat1 key skips cat selection; SelectCatBtn is what writes that key.
		/// </summary>
		void starttonext ()
		{
				if (CryptoPrefs.HasKey ("player_cat1")) {
						test ();
				} else {
						select_cat ();
				}
		}


		void testLangu ()
		{
				// StartsWith matches every Chinese SystemLanguage name, such as ChineseSimplified
				// and ChineseTraditional; all other languages take the English branch.
				if (Application.systemLanguage.ToString ().StartsWith ("Chinese")) {
						UI_root.Find ("Select/Buy").gameObject.SetActive (true);
						UI_root.Find ("Select/Buy_e").gameObject.SetActive (false);
						UI_root.Find ("Select/Scroll View/cat_0/name").gameObject.SetActive (true);
						UI_root.Find ("Select/Scroll View/cat_0/name_e").gameObject.SetActive (false);
						UI_root.Find ("Select/Scroll View/cat_1/name").gameObject.SetActive (true);
						UI_root.Find ("Select/Scroll View/cat_1/name_e").gameObject.SetActive (false);
						UI_root.Find ("Select/Scroll View/cat_2/name").gameObject.SetActive (true);
						UI_root.Find ("Select/Scroll View/cat_2/name_e").gameObject.SetActive (false);

						UI_root.Find ("Start/Logo_c").gameObject.SetActive (true);
						UI_root.Find ("Start/Logo_e").gameObject.SetActive (false);
						UI_root.Find ("Start/more/cn").gameObject.SetActive (true);
						UI_root.Find ("Start/more/en").gameObject.SetActive (false);

						loadingword.sprite = Resources.Load<Sprite>("LoadWord/loading_word_c");
						// GameLanguage is stored as 0 for Chinese and 1 otherwise.
						CryptoPrefs.SetInt ("GameLanguage", 0);

				} else {

						UI_root.Find ("Select/Buy").gameObject.SetActive (false);
						UI_root.Find ("Select/Buy_e").gameObject.SetActive (true);

						UI_root.Find ("Select/Scroll View/cat_0/name").gameObject.SetActive (false);
						UI_root.Find ("Select/Scroll View/cat_0/name_e").gameObject.SetActive (true);
						UI_root.Find ("Select/Scroll View/cat_1/name").gameObject.SetActive (false);
						UI_root.Find ("Select/Scroll View/cat_1/name_e").gameObject.SetActive (true);
						UI_root.Find ("Select/Scroll View/cat_2/name").gameObject.SetActive (false);
						UI_root.Find ("Select/Scroll View/cat_2/name_e").gameObject.SetActive (true);

						UI_root.Find ("Start/Logo_c").gameObject.SetActive (false);
						UI_root.Find ("Start/Logo_e").gameObject.SetActive (true);
						UI_root.Find ("Start/more/cn").gameObject.SetActive (false);
						UI_root.Find ("Start/more/en").gameObject.SetActive (true);
						loadingword.sprite = Resources.Load<Sprite>("LoadWord/loading_word");
						CryptoPrefs.SetInt ("GameLanguage", 1);
				}
		}

		void test ()
		{
				StartGame.gameObject.SetActive (false);
				SelectGame.gameObject.SetActive (false);
				LoadingGame.gameObject.SetActive (true);

				// LoadScene is synchronous, so the loading panel is switched on first to show
				// while the scene loads.
				SceneManager.LoadScene ("StartLoading");
		}

		void select_cat ()
		{
				StartGame.gameObject.SetActive (false);
				SelectGame.gameObject.SetActive (true);
				// The banner is hidden while the selection panel is open, and SelectCatBtn shows
				// it again under the same Game_AD condition.
				if (CryptoPrefs.GetInt ("Game_AD", 0) == 0) {
						AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
						myObject.Call ("hideBannerAD");
				}
		}

		/// <summary>
		/// Both the Chinese and English buy buttons call this, so IsSelect guards against both.
		/// </summary>
		void SelectCatBtn ()
		{
				if (IsSelect)
						return;
				//进入游戏先清空数据
				CryptoPrefs.SetString ("player_cat1", "cat1");
				// Stores the cat_id of this component when the button is pressed.
				CryptoPrefs.SetInt ("player_cat1_catid", cat_id);

				CryptoPrefs.SetInt ("cat1_newplay_step", 0);

				// The five care stats all start at 20, the level at 1 and magic charges at 2,
				// which magicreward's Open_Magic consumes.
				CryptoPrefs.SetInt ("cat1_state_eat", 20);
				CryptoPrefs.SetInt ("cat1_state_play", 20);
				CryptoPrefs.SetInt ("cat1_state_sleep", 20);
				CryptoPrefs.SetInt ("cat1_state_bathe", 20);
				CryptoPrefs.SetInt ("cat1_state_shit", 20);

				CryptoPrefs.SetInt ("cat1_coin_golds", 88888888);
				CryptoPrefs.SetInt ("cat1_coin_money", 88888888);
				CryptoPrefs.SetInt ("cat1_coin_magic", 0);

				CryptoPrefs.SetInt ("cat1_setting_music", 0);
				CryptoPrefs.SetInt ("cat1_setting_sound", 0);

				CryptoPrefs.SetInt ("cat1_property_cid", 0);
				CryptoPrefs.SetInt ("cat1_property_exp", 0);
				CryptoPrefs.SetInt ("cat1_property_level", 1);

				CryptoPrefs.SetInt ("cat1_prop_food", 0);
				CryptoPrefs.SetInt ("cat1_prop_litter", 0);
				CryptoPrefs.SetInt ("cat1_prop_flowerbath", 0);
				CryptoPrefs.SetInt ("cat1_magic_count", 2);

				// Set only after the save is written, so a second tap cannot write it again.
				IsSelect = true;
				(UI_root).GetComponent<LoadAudioController> ().PlaySound (1, false);
				if (CryptoPrefs.GetInt ("Game_AD", 0) == 0) {
						AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
						myObject.Call ("showBannerAD");
				}
				test ();
		}


		void TestNetShowIcon ()
		{
				// Offline hides the "more" entry and records 0 in MoreIconAD; online shows it,
				// records 1 and may ask the activity through TestHasAD.
				if (Application.internetReachability == NetworkReachability.NotReachable) {
						UI_root.Find ("Start/more").gameObject.SetActive (false);
						CryptoPrefs.SetInt ("MoreIconAD", 0);
				} else {
						UI_root.Find ("Start/more").gameObject.SetActive (true);
						CryptoPrefs.SetInt ("MoreIconAD", 1);
						TestHasAD ();
				}
		}

		void TestHasAD ()
		{
				if (CryptoPrefs.GetInt ("Game_AD", 0) == 0) {
						AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
						myObject.Call ("HasMore");
				}
		}

		/// <summary>
		/// Only the exact string "true" shows the entry; any other value hides it and stores 0.
		/// </summary>
		public void ShowOrCloseMore (string str)
		{
				if (str == "true") {
						UI_root.Find ("Start/more").gameObject.SetActive (true);
						CryptoPrefs.SetInt ("MoreIconAD", 1);
				} else {
						UI_root.Find ("Start/more").gameObject.SetActive (false);
						CryptoPrefs.SetInt ("MoreIconAD", 0);
				}
		}

		public void ShowMusic ()
		{
				// A stored 1 means music off, so the AudioSource is disabled and the alternate
				// Musicc icon is shown.
				if (CryptoPrefs.GetInt ("cat1_setting_music", 0) == 1) {
						this.gameObject.GetComponent<AudioSource> ().enabled = false;
						UI_root.Find ("Start/Music").gameObject.SetActive (false);
						UI_root.Find ("Start/Musicc").gameObject.SetActive (true);
				} else {
						this.gameObject.GetComponent<AudioSource> ().enabled = true;
						UI_root.Find ("Start/Music").gameObject.SetActive (true);
						UI_root.Find ("Start/Musicc").gameObject.SetActive (false);
				}
		}

		public void SetMusic ()
		{
				// A missing key counts as 0 (music on), so the first press turns music off and
				// saves 1.
				int tempp = 0;
				if (CryptoPrefs.HasKey ("cat1_setting_music")) {
						tempp = CryptoPrefs.GetInt ("cat1_setting_music", 0);
				}

				if (tempp == 0) {
						this.gameObject.GetComponent<AudioSource>().enabled = false;
						UI_root.Find ("Start/Music").gameObject.SetActive (false);
						UI_root.Find ("Start/Musicc").gameObject.SetActive (true);
						tempp = 1;
				} else {
						tempp = 0;
						this.gameObject.GetComponent<AudioSource>().enabled = true;
						UI_root.Find ("Start/Music").gameObject.SetActive (true);
						UI_root.Find ("Start/Musicc").gameObject.SetActive (false);
				}
				// Saves the toggled value that ShowMusic reads on the next Awake.
				CryptoPrefs.SetInt ("cat1_setting_music", tempp);
				(UI_root).GetComponent<LoadAudioController> ().PlaySound (1, false);
		}



		void Update ()
		{

				// Escape is what Android's back button sends, and it is passed on to the
				// activity's onBackPressed.
				if (loadgameend && Input.GetKeyDown (KeyCode.Escape)) {

						QuitGame ();
				}
		}

		public void QuitGame ()
		{
				AndroidJavaObject myObject = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");  
				myObject.Call("onBackPressed");
		}




}
