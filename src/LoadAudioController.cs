/*
 * Plays clips chosen by index on the sound-effect source, first setting its pitch and volume to 1
 * so values set elsewhere don't carry into the next clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadAudioController : MonoBehaviour
{
    public AudioSource GameMusic;
    public AudioSource GameSound;

    public List<AudioClip> Sounds = new List<AudioClip>();


    public void PlaySound(int soundid, bool isloop = false)
    {
        GameSound.pitch = 1f;
        GameSound.volume = 1f;
        GameSound.clip = Sounds[soundid];
        GameSound.loop = isloop;
        GameSound.Play();
    }

    public void SoundStop()
    {
        GameSound.Stop();
    }
}
