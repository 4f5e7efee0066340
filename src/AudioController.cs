/*
 * Plays audio through two shared AudioSources and through separate spawned sound objects.
 * PlayMusic and PlaySound each replace the clip on their own source, so a new call cuts off the
 * previous one; clips are picked by index into Musics and Sounds. PlayGameSound spawns a GameSound
 * prefab under the GameMusic object, so those sounds can overlap.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : MonoBehaviour {

	public AudioSource GameMusic;
	public AudioSource GameSound;

	public GameSound CatSound;

	public List<AudioClip> Sounds = new List<AudioClip>();
	public List<AudioClip> Musics = new List<AudioClip>();

	public void PlayMusic(int musicid,float voice){

		GameMusic.pitch = 1;
		GameMusic.volume = voice;
		// musicid must be a valid index into Musics, or the list indexer throws.
		GameMusic.clip = Musics [musicid];
		GameMusic.loop = true;             
		GameMusic.Play ();
	}

	//loop:是否循环
	public void PlaySound(int soundid,bool isloop = false){
		this.GameSound.pitch = 1;
		this.GameSound.volume = 1;
		this.GameSound.clip = Sounds [soundid];
		this.GameSound.loop = isloop;
		this.GameSound.Play ();
	}

	public void SoundStop(){
		this.GameSound.Stop ();
	}

	public void PlayGameSound(int id,float staytime = 5f,bool isloop = false){
		// If the prefab is absent, Resources.Load returns null and Instantiate throws.
		GameObject sound = Instantiate(Resources.Load("GameSound")) as GameObject;
        sound.transform.SetParent(GameObject.Find("GameMusic").transform);
		sound.GetComponent<ShowSound>().GameSoundController(id,staytime,isloop);
	}

	public void PlayCatSound(int id){
		CatSound.CatSound (id);
	}
}
