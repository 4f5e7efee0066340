/*
 * Plays clips chosen by index from Sounds on one AudioSource. GameSoundController with a positive
 * staytime also destroys the whole game object after that many seconds, which suits one-shot sound
 * objects; CatSound never schedules that.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSound : MonoBehaviour
{
    public AudioSource AS;
    public List<AudioClip> Sounds = new List<AudioClip>();
    public void GameSoundController(int id ,float staytime,bool isloop=false)
    {
        AS.clip=Sounds[id];
        AS.loop=isloop;
        AS.Play();
        if (staytime > 0) 
        {
            Invoke("OnDestory", staytime);
        }
    }
    public void CatSound(int id)
    {
        AS.clip = Sounds[id];
        AS.loop = false;
        AS.Play();
    }
    void OnDestory()
    {
        GameObject.Destroy(gameObject);
    }
}
