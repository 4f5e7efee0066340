/*
 * Captures the main camera's view and lets the player save it. Photo3 lines up a second camera
 * with the main one and starts a coroutine that, at frame end, renders it into a screen-sized
 * RenderTexture, copies that into a Texture2D, keeps the PNG bytes and shows the texture in the
 * Photo panel. SavePhoto writes the last capture under PicturePath, numbering files with a counter
 * stored in CryptoPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PhotoShare : MonoBehaviour
{
    public Camera maincamera;
    public Camera photocamera;
    public RawImage showphoto;
    public GameObject _GameDate;
    Transform _UIRoot;
    GameObject PhotoUI;
    public string PicturePath;
    private byte[] Picturebyte;

    void Awake()
    {
        _UIRoot = GameObject.Find("Canvas").transform;
        PhotoUI = _UIRoot.Find("Photo").gameObject;
        if (!CryptoPrefs.HasKey("cat1_photo_id"))
        {
            CryptoPrefs.SetInt("cat1_photo_id", 0);
        }

    }

    IEnumerator CaptureByCamera(Camera mCamera, Rect mRect)
    {
        // Waiting for the end of the frame lets the current frame finish rendering before the
        // capture runs.
        yield return new WaitForEndOfFrame();
        var mRender = new RenderTexture((int)mRect.width, (int)mRect.height, 0);
        mRender.depth = 24;
        mCamera.targetTexture = mRender;

        mCamera.Render();
        // ReadPixels copies from RenderTexture.active, so the render texture must be made active
        // before the read.
        RenderTexture.active = mRender;
        var mTexture = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGB24, false);
        mTexture.ReadPixels(mRect, 0, 0);
        mTexture.Apply();

        // Targets are cleared before the render texture is destroyed, returning rendering to the
        // screen.
        mCamera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(mRender);
        byte[] bytes = mTexture.EncodeToPNG();
        // A photo taken before gives its preview texture up.
        if (Picturebyte != null) GameObject.Destroy(showphoto.texture);
        Picturebyte = bytes;
        PhotoUI.gameObject.SetActive(true);
        showphoto.texture = mTexture;
        photocamera.gameObject.SetActive(false);
       _GameDate.GetComponent<GameRoot>().ShareOrRateReward();
    }

    public void Photo3()
    {
        photocamera.gameObject.SetActive(true);
        photocamera.transform.position = maincamera.transform.position;
        photocamera.transform.rotation = maincamera.transform.rotation;
        photocamera.fieldOfView = maincamera.fieldOfView;
        // The rect covers the full screen, so the photo has the screen's pixel size.
        StartCoroutine(CaptureByCamera(photocamera, new Rect(Screen.width * 0.0f, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f)));
        _GameDate.GetComponent<AudioController>().PlayGameSound(1, 5.0f);
       _GameDate.GetComponent<GameRoot>().GetStepAD();
    }

    public void SavePhoto()
    {
        try
        {
            // With an empty path nothing is written and the counter stays unchanged.
            if (PicturePath != string.Empty)
            {
                if (!System.IO.Directory.Exists(PicturePath))
                {
                    System.IO.Directory.CreateDirectory(PicturePath);
                }
                // With stored id 4 this writes CatPhoto5.png and stores 5. The bytes are the PNG
                // from the last capture; Picturebyte is unset until a photo has been taken.
                string fullpath = PicturePath + "/CatPhoto" + (CryptoPrefs.GetInt("cat1_photo_id", 0) + 1) + ".png";
                // The counter moves up before the write, so a write that throws still uses up that
                // number.
                CryptoPrefs.SetInt("cat1_photo_id", CryptoPrefs.GetInt("cat1_photo_id", 0) + 1);
                System.IO.File.WriteAllBytes(fullpath, Picturebyte);

                GamePay.GetInstance().SyncPhoto(fullpath);
                GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5.0f);

            }
        }
        catch (Exception)
        {
            // The exception goes to the caller unchanged, with its stack trace.
            throw;
        }
    }
    public void ClosePhoto()
    {
        PhotoUI.gameObject.SetActive(false);
    }
}
