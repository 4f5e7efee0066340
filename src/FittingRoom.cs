/*
 * Builds and drives the cat's fitting room. On the first open, ShowFittingRoom sorts
 * Res.ClothesInfos into five type lists and instantiates one Cloth prefab per entry under the
 * matching tab; later opens only refresh those items. FitItem tabs call SelectType, which shows
 * one tab's list and lifts the ClothMove panel to y 2000, from where Update slides it back down.
 * Opening hides the main scene objects and sets the cat state to 103; CloseFittingRoom restores
 * them, dresses the cat and resets the state to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FittingRoom : MonoBehaviour {

    public List<FitItem> FitItems;
    public List<GameObject> Clothes; 
    public GameObject ClothMove;
    Transform camera;
    Transform MainGame;
    Transform _UIRoot;
    Transform Cat;
    GameObject fitting_room;
    CatController catcontro;
    GameRoot _gameroot;
    /// <summary>
    /// Holds the type of the open tab, 1 to 5; FitItem compares against it to skip repeat clicks.
    /// </summary>
    public int FitItemId;
    /// <summary>
    /// Clothes data per type, filled once by GotClothes; the all_ lists below hold the matching UI
    /// objects in the same order.
    /// </summary>
    List<ClothesInfo> cat_glass = new List<ClothesInfo>();
    List<ClothesInfo> cat_hat = new List<ClothesInfo>();
    List<ClothesInfo> cat_necklace = new List<ClothesInfo>();
    List<ClothesInfo> cat_shirt = new List<ClothesInfo>();
    List<ClothesInfo> cat_shoe = new List<ClothesInfo>();

    #region allcloth
    List<GameObject> all_glass = new List<GameObject>();
    List<GameObject> all_hat = new List<GameObject>();
    List<GameObject> all_necklace = new List<GameObject>();
    List<GameObject> all_shirt = new List<GameObject>();
    List<GameObject> all_shoe = new List<GameObject>();
    #endregion
    void Awake()
    {
        // All lookups go by object name, and GameObject.Find only returns active objects, so these
        // must be active when Awake runs.
        MainGame = GameObject.Find("MainGame").transform;
        _UIRoot = GameObject.Find("Canvas").transform; 
        catcontro = GameObject.Find("GameData").GetComponent<CatController>();
        _gameroot = GameObject.Find("GameData").GetComponent<GameRoot>();
        fitting_room = _UIRoot.Find("Fitting Room").gameObject;
    }
    public void GotClothes()
    {
        // Reads keys 1 through Count, so Res.ClothesInfos is expected to hold its entries at those
        // indexes. Types 1 to 5 map to shirt, hat, necklace, glass and shoe, and any other type is
        // left out. It only appends, so calling it twice would double the lists.
        for (int i = 1; i < Res.ClothesInfos.Count+1; i++)
        {
            switch (Res.ClothesInfos[i].Type)
            {
                case 1:
                    cat_shirt.Add(Res.ClothesInfos[i]);
                    break;
                case 2:
                    cat_hat.Add(Res.ClothesInfos[i]);
                    break;
                case 3:
                    cat_necklace.Add(Res.ClothesInfos[i]);
                    break;
                case 4:
                    cat_glass.Add(Res.ClothesInfos[i]);
                    break;
                case 5:
                    cat_shoe.Add(Res.ClothesInfos[i]);
                    break;
                default:
                    break;
            }
        }
    }
    public void SyncCloth()
    {
        // Pairs each existing UI item with the data at the same index and renumbers it from 1;
        // this assumes the lists still have the lengths ShowClothes gave them.
        for (int i = 0; i < all_shirt.Count; i++)
        {
            all_shirt[i].GetComponent<ClothItem>().ShowItem(cat_shirt[i], i + 1); 
        }
        for (int i = 0; i < all_hat.Count; i++)
        {
            all_hat[i].GetComponent<ClothItem>().ShowItem(cat_hat[i], i + 1);
        }
        for (int i = 0; i < all_necklace.Count; i++)
        {
            all_necklace[i].GetComponent<ClothItem>().ShowItem(cat_necklace[i], i + 1);
        }
        for (int i = 0; i < all_glass.Count ; i++)
        {
            all_glass[i].GetComponent<ClothItem>().ShowItem(cat_glass[i], i + 1);
        }
        for (int i = 0; i < all_shoe.Count; i++)
        {
            all_shoe[i].GetComponent<ClothItem>().ShowItem(cat_shoe[i], i + 1);
        }
    }
    void ShowClothes()
    {
        //衣服
        for (int i = 0; i < cat_shirt.Count; i++)
        {
            // Setting transform.parent keeps world values, so scale, position and rotation are
            // reset to local defaults right after.
            GameObject go = Instantiate(Resources.Load("FitRoom/Cloth")) as GameObject;
            go.transform.parent = ClothMove.transform.Find("shirt/Viewport/Content");
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localEulerAngles = new Vector3(0, 0, 0);
            // The second argument is the item's 1-based place in its tab.
            go.GetComponent<ClothItem>().ShowItem(cat_shirt[i], i+1) ;
            all_shirt.Add(go);
        }
        //帽子
        for (int i = 0; i < cat_hat.Count; i++)
        {
            GameObject go = Instantiate(Resources.Load("FitRoom/Cloth")) as GameObject;
            go.transform.parent = ClothMove.transform.Find("hat/Viewport/Content");
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localEulerAngles = new Vector3(0, 0, 0);
            go.GetComponent<ClothItem>().ShowItem(cat_hat[i], i+1);
            all_hat.Add(go);

        }
        //项链
        for (int i = 0; i < cat_necklace.Count; i++)
        {
            GameObject go = Instantiate(Resources.Load("FitRoom/Cloth")) as GameObject;
            go.transform.parent = ClothMove.transform.Find("neck/Viewport/Content");
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localEulerAngles = new Vector3(0, 0, 0);
            go.GetComponent<ClothItem>().ShowItem(cat_necklace[i], i + 1);
            all_necklace.Add(go);
        }
        //眼镜
        for (int i = 0; i < cat_glass.Count; i++)
        {
            GameObject go = Instantiate(Resources.Load("FitRoom/Cloth")) as GameObject;
            go.transform.parent = ClothMove.transform.Find("glass/Viewport/Content");
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localEulerAngles = new Vector3(0, 0, 0);
            go.GetComponent<ClothItem>().ShowItem(cat_glass[i], i+1);
            all_glass.Add(go);

        }
        //鞋子
        for (int i = 0; i < cat_shoe.Count; i++)
        {
            GameObject go = Instantiate(Resources.Load("FitRoom/Cloth")) as GameObject;
            go.transform.parent = ClothMove.transform.Find("shoe/Viewport/Content");
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localEulerAngles = new Vector3(0, 0, 0);
            go.GetComponent<ClothItem>().ShowItem(cat_shoe[i], i+1);
            all_shoe.Add(go);

        }

    }
    public void SelectType(int typeid)
    {
        // typeid is 1-based, so 1 shows FitItems[0] and Clothes[0]. A value of 0 is ignored, and
        // the value must not exceed either list's count.
        if (typeid != 0)
        {
            for (int i = 0; i < FitItems.Count; i++)
            {
                FitItems[i].SelectNo();
            }
            for (int i = 0; i < Clothes.Count; i++)
            {
                Clothes[i].gameObject.SetActive(false);
            }
			FitItems[typeid-1].SelectYes ();
			Clothes[typeid-1].gameObject.SetActive(true);
			// A value of 1 scrolls the list to its top.
			Clothes[typeid-1].gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1.0f;
			// Lifts the panel to y 2000; Update then lowers it by 2000 units per second until y is
			// no longer above 0, which takes about one second.
			ClothMove.transform.localPosition = new Vector3 (ClothMove.transform.localPosition.x, 2000, 0);
        }
    }
    public void CloseFittingRoom()
    { 
        _gameroot.ManagerUI(0);
        MainGame.Find("AllGameObject").gameObject.SetActive(true); 
        MainGame.Find("Fit").gameObject.SetActive(false);
        GameObject.Find("GameData").GetComponent<CatController>().PutOnCloth();
        catcontro.CatStateAnima = 0;
        // MyShowToast runs only on a close while IsBannerAD is false, after which the flag is set.
        if (!GameObject.Find("GameData").GetComponent<GameRoot>().IsBannerAD)
        {
            GamePay.GetInstance().MyShowToast();
            GameObject.Find("GameData").GetComponent<GameRoot>().IsBannerAD = true; 
        }
    }
    public void ShowFittingRoom()
    {
        MainGame.Find("Fit/FitCat").GetComponent<playball>().OnLoadCloth();
        // Empty lists are the sign that nothing has been built yet.
        if (cat_glass.Count + cat_hat.Count + cat_necklace.Count + cat_shirt.Count + cat_shoe.Count <= 0)
        {
            GotClothes();
            ShowClothes();
        }
        else
        {
            SyncCloth();
        }
        // One-time step: the first open hides the yiguitt object and stores the key, so later
        // opens skip it.
        if (!CryptoPrefs.HasKey("cat1_yigui_tt"))
        {
            MainGame.Find("AllGameObject/sleep_room/woshi/woshi_yigui01/yiguitt").gameObject.SetActive(false);
            CryptoPrefs.SetInt("cat1_yigui_tt", 1);
        }
        _gameroot.ManagerUI(9);
        MainGame.Find("AllGameObject").gameObject.SetActive(false);
        MainGame.Find("Fit").gameObject.SetActive(true);
        // Every open starts on tab 1, and FitItemId is set to match, so clicking tab 1 then does
        // nothing.
        SelectType(1);
        FitItemId = 1; 
        // FoodItem refuses to act while the cat state is 103.
        catcontro.CatStateAnima = 103;
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but the panel only moves after SelectType has raised it above 0.
        if (ClothMove.transform.localPosition.y > 0)
        {
            ClothMove.transform.localPosition = new Vector3(ClothMove.transform.localPosition.x, ClothMove.transform.localPosition.y - Time.deltaTime * 2000, 0);
        } 
    }
}
