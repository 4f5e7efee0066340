/*
 * Runs the confirm-quit dialog under the Canvas. ShowReturnTT fills it in for the current
 * language, the two position methods switch its layout, and the YES and NO handlers close it. What
 * the handlers do depends on whether the LittleGame or Jigsaw panel is open, and they can hide the
 * native ad or call MyShowToast and set GameRoot's IsBannerAD. ShowReturnTT must run first while a
 * GameData object exists, because only it fills _GameData and _gameroot, which both handlers use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ReturnTTScript : MonoBehaviour {
	public GameObject ReturnBox;
	public GameObject ReturnBtn;
	public Text CurText;

	Transform UIRoot;
	GameObject _GameData;
	GameRoot _gameroot;
	void Awake(){
		UIRoot = GameObject.Find ("Canvas").transform;
	}
	public void ShowReturnTT(bool isChinese){
		// GameData is looked up once and cached, and later calls reuse the cached references.
		if (GameObject.Find ("GameData") != null && _GameData == null) {
			_GameData = GameObject.Find ("GameData");
			_gameroot = _GameData.GetComponent<GameRoot> ();
		}
		// Each language has its own YES/NO button pair, and exactly one pair stays active.
		if (isChinese) {
			CurText.text = "你确定要退出吗？";
			ReturnBtn.transform.Find ("YES").gameObject.SetActive (true);
			ReturnBtn.transform.Find ("NO").gameObject.SetActive (true);
			ReturnBtn.transform.Find ("YES (1)").gameObject.SetActive (false);
			ReturnBtn.transform.Find ("NO (1)").gameObject.SetActive (false);
		} else {
			CurText.text = "Are you sure to start over?";
			ReturnBtn.transform.Find ("YES").gameObject.SetActive (false);
			ReturnBtn.transform.Find ("NO").gameObject.SetActive (false);
			ReturnBtn.transform.Find ("YES (1)").gameObject.SetActive (true);
			ReturnBtn.transform.Find ("NO (1)").gameObject.SetActive (true);
		}
	}
	public void SetNativePosition(){
		ReturnBox.transform.localPosition = new Vector3 (0, 315, 0);
		ReturnBtn.transform.localPosition = new Vector3 (0, 0, 0);
	}
	public void NONativePosition(){
		ReturnBox.transform.localPosition = new Vector3 (0, 0, 0);
		ReturnBtn.transform.localPosition = new Vector3 (0, 135, 0);
	}

	public  void CloseLittleGameReturnYES(){
		// With neither panel open, YES loads the loading scene. LoadScene takes effect at the end
		// of the frame, so the lines below still run.
		if (!UIRoot.Find ("LittleGame").gameObject.activeSelf && !UIRoot.Find ("Jigsaw").gameObject.activeSelf) {
			SceneManager.LoadScene ("loading");

			GamePay.GetInstance().HideNativeAD();
		}

		if (UIRoot.Find ("Jigsaw").gameObject.activeSelf) {
			GamePay.GetInstance ().HideNativeAD ();
			_GameData.GetComponent<JigsawManager> ().CloseJigsaw ();
			_GameData.GetComponent< AudioController>().PlayMusic(0,1);

			if (!_gameroot.IsBannerAD) {
				GamePay.GetInstance ().MyShowToast ();
				_gameroot.IsBannerAD = true;
			}

		}
		_GameData.GetComponent<AudioController>().PlayGameSound(70,5,false);
		UIRoot.Find ("ReturnTT").gameObject.SetActive (false);
	}
	public void CloseLittleGameReturnNO(){
		_GameData.GetComponent<AudioController>().PlayGameSound(70,5,false);
		// These two conditions are complementary, and the first block changes neither panel, so
		// exactly one block runs.
		if (UIRoot.Find ("Jigsaw").gameObject.activeSelf || UIRoot.Find ("LittleGame").gameObject.activeSelf) {
			GamePay.GetInstance ().HideNativeAD ();
			UIRoot.Find ("ReturnTT").gameObject.SetActive (false);
		}

		if (!UIRoot.Find ("LittleGame").gameObject.activeSelf && !UIRoot.Find ("Jigsaw").gameObject.activeSelf) {
			GamePay.GetInstance ().HideNativeAD ();
			UIRoot.Find ("ReturnTT").gameObject.SetActive (false);
			if (GameObject.Find ("MainGame").transform.Find ("AllGameObject").gameObject.activeSelf && _gameroot.roomid != 4 && !_gameroot.IsBannerAD) {
				GamePay.GetInstance ().MyShowToast ();
				_gameroot.IsBannerAD = true;
			}
		}

	}

}
