using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame animation on this object's Image: shows SpriteFrames one after another at FPS and stops
/// on the last; Rewind plays it again from the first.
/// </summary>
public class UGUISpriteAnimation : MonoBehaviour {

    public List<Sprite> SpriteFrames = new List<Sprite>();
    public float FPS = 10f;
    Image image;
    int cur_frame;
    float frame_time;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void Rewind()
    {
        cur_frame = 0;
        frame_time = 0;
        image.sprite = SpriteFrames[0];
    }

    void Update()
    {
        frame_time += Time.deltaTime;
        if (frame_time >= 1f / FPS && cur_frame < SpriteFrames.Count - 1)
        {
            frame_time = 0;
            cur_frame++;
            image.sprite = SpriteFrames[cur_frame];
        }
    }
}
