/*
 * Loads the scene named in nextSceneName asynchronously behind a percentage bar and holds
 * activation until the bar reaches 100. Start picks the loading-word sprite by system language.
 * Half a second later it starts the loadScene coroutine, which moves the displayed percentage
 * forward in three phases.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartLoading : MonoBehaviour
{
	AsyncOperation async;

	public string nextSceneName;
	public Image LoadingImage;
	public Text LoadingText;
	public Image loadingword;
	int itime;

	void Start ()
	{
		testLangu();
		Invoke("LoadNextScence",0.5f);
	}

	void testLangu()
	{
		string sText = Application.systemLanguage.ToString();
		// Comparing only the first seven characters matches every language name that starts with
		// Chinese, such as ChineseSimplified.
		string sNewText = sText.Length >= 7 ? sText.Substring(0, 7) : sText;
		if (sNewText == "Chinese")
		{
			loadingword.sprite = Resources.Load<Sprite> ("LoadWord/loading_word_c");
		}
		else
		{
			loadingword.sprite = Resources.Load<Sprite> ("LoadWord/loading_word");
		}
	}
	void  OnDestroy(){
		async = null;
	}

	void LoadNextScence()
	{
		StartCoroutine(loadScene());
	}

	IEnumerator loadScene(){
		int displayProgress = 0;
		int toProgress = 0;
		AsyncOperation op=   UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (nextSceneName);
		// While activation is held back, Unity reports progress only up to 0.9. The second phase
		// stops there, and the last phase fills 90 to 100 without waiting.
		op.allowSceneActivation = false;
		while (op.progress < 0.3f) {
			toProgress = 30;
			while( displayProgress < toProgress) 
			{
				// itime counts up to 5 within the same frame before each step, so the bar still
				// gains one percent per frame.
				itime++;
				if(itime>=5)
				{
					itime=0;
					++displayProgress;
					SetLoadingPercentage (displayProgress);
					yield return new WaitForEndOfFrame();
				}

			}
			yield return null;
		}

		while (op.progress < 0.9f && op.progress > 0.3f) {
			toProgress = (int)(op.progress * 100);
			while( displayProgress < toProgress) {
				++displayProgress;
				SetLoadingPercentage (displayProgress);
				yield return new WaitForEndOfFrame();
			}
			yield return null;
		}

		toProgress = 100;
		while(displayProgress < toProgress) {
			++displayProgress;
			SetLoadingPercentage (displayProgress);
			yield return new WaitForEndOfFrame();
		}
		op.allowSceneActivation = true;
	}

	public void SetLoadingPercentage(int DisplayProgress)
	{
		LoadingImage.fillAmount =DisplayProgress* 0.01f;
		LoadingText.text = DisplayProgress.ToString()+"%";
	}
}
