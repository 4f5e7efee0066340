/*
 * Plays a clip picked by index from GameSound on the CatSound object. GameSoundController with a
 * positive staytime destroys this object that many seconds later.
 */
using UnityEngine;

public class ShowSound : MonoBehaviour {
	public AudioSource AS;
	private AudioClip Sound = new AudioClip();
	public void GameSoundController(int id ,float staytime,bool isloop = false){
		AS.clip = GameObject.Find("CatSound").GetComponent<GameSound>().Sounds[id];
		AS.loop = isloop;
		AS.Play();
		if (staytime > 0) {
			Invoke ("OnDestory", staytime);
		}
	}
	public void CatSound(int id){
		AS.clip = GameObject.Find("CatSound").GetComponent<GameSound>().Sounds[id];
		AS.loop = false;
		AS.Play();
	}
	void OnDestory(){
		Destroy (gameObject);
	}
}
