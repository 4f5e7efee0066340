// The main game scene ("main", where StartLoading goes on to): GameData with the game's controllers,
// MainGame (the rooms, the cat, the fitting-room cat), Canvas (the UI, and GamePay, which the Android
// side messages by that name as it does loading in the menu), CanvasPhoto and the Main Camera.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class MainScene
{
    // What CatController's raycast asks for by name (and CatWantBox's bubbles) that no code path creates.
    static readonly string[] TapTargets = {
        "Cat/cat_body", "Cat/Cat_Bathe", "Cat/BrowBox", "Cat/EyeBox", "Cat/LeftEarBox", "Cat/RightEarBox", "Cat/BeardBox",
        "Cat/LeftHandBox", "Cat/RightHandBox", "Cat/cat_tail", "Cat/catwant/state0", "Cat/catwant/state1",
        "Cat/catwant/state2", "Cat/catwant/state3", "Cat/catwant/state4", "living_room/keting/door", "living_room/keting/shafa",
        "living_room/keting/jumpdown", "living_room/keting/Fish_Animation", "living_room/keting/tv_keting",
        "living_room/keting/game_machines", "living_room/keting/GoToJigsaw", "eat_room/chufang/bingjilinji",
        "eat_room/chufang/zhazhiji", "eat_room/chufang/weibolu", "sleep_room/woshi/sleep_lighting",
        "sleep_room/woshi/woshi_chuang", "sleep_room/woshi/naozhong", "sleep_room/woshi/woshi_yigui01",
        "bath_room/weishengjian/maoshapen", "bath_room/weishengjian/shuilongtou", "bath_room/weishengjian/yupen",
        "play_room/youlechang/Plane", "play_room/youlechang/MoveIndicator/Indicator",
        "GiftBoxEffect/liwuhe/Dummy001/GiftBox", "play_room/youlechang/ball/finish_ball" };

    // Shown only when the code turns them on.
    static readonly string[] HiddenInMainGame = {
        "Fit", "AllGameObject/CarCamera", "AllGameObject/PlayCat/cat_qisi_56_bengchuagn_1_4",
        "AllGameObject/PlayCat/cat_qisi_57_huati", "AllGameObject/PlayCat/cat_qisi/cat_qisi_74_qiuqian",
        "AllGameObject/Cat/cat_qisi_73_qiu", "AllGameObject/Cat/catwant", "AllGameObject/Cat/cangying",
        "AllGameObject/Cat/shuaishui", "AllGameObject/Cat/shengjijiemian", "AllGameObject/GiftBoxEffect/liwuhe",
        "AllGameObject/sleep_room/woshi/effect_sleep", "AllGameObject/eat_room/chufang/foodmodel",
        "AllGameObject/eat_room/chufang/foodtexiao", "AllGameObject/eat_room/chufang/weibolu/Object003",
        "AllGameObject/bath_room/weishengjian/huasa/huasa", "AllGameObject/play_room/youlechang/ball" };
    static readonly string[] HiddenInCanvas = {
        "Hint", "UnlockHint", "BuyItemHint", "TextHint", "ReturnTT", "PlayVideoBox", "SpecialOffer", "Rate", "Discount",
        "GetChristmas", "LevelUp", "batheroom", "batheroom/GotGold", "playroom", "MainUI/SleepBG" };

    public static void Build()
    {
        // The menu's music object survives the load (DontDestroyOnLoad); only a direct load makes one.
        GameObject music = EngineLoop.Roots.FirstOrDefault(r => r.name == "GameMusic") ?? Music();
        GameObject camera = Scenes.Root("Main Camera");
        camera.AddComponent<Camera>();
        GameObject photo = Scenes.Root("CanvasPhoto");
        GameObject main = Scenes.Root("MainGame");
        GameObject canvas = Scenes.Root("Canvas");
        GameObject data = Scenes.Root("GameData");

        BuildMainGame(main);
        BuildCanvas(canvas, data);
        BuildGameData(data, main.transform, canvas.transform, music, camera);

        // GameData wakes last: GameRoot.Awake drives everything else, and the task items it puts under
        // Canvas/Task (still shown until it hides it) must wake as they are made.
        camera.SetActive(true);
        photo.SetActive(true);
        canvas.SetActive(true);
        main.SetActive(true);
        data.SetActive(true);
    }

    static GameObject Music()
    {
        GameObject music = Scenes.Root("GameMusic");
        music.AddComponent<AudioSource>();
        music.SetActive(true);
        return music;
    }

    static void BuildMainGame(GameObject main)
    {
        Transform all = main.transform.Find("AllGameObject");
        GameObject cat = all.Find("Cat").gameObject;
        cat.AddComponent<Animator>().state = "idle0"; // the controller's default state
        playball dress = cat.AddComponent<playball>();
        Outfit(dress);
        // Head foam under cat_paomo, body foam under cat_papmo1; the bath tutorial waits for more than 49.
        foreach (GameObject foam in Kids(dress.cat_paomo, "paomo", 20).Concat(Kids(dress.cat_papmo1, "paomo", 40)))
        {
            foam.AddComponent<bathepaomo>();
            foam.AddComponent<Renderer>().enabled = false;
        }
        Outfit(main.transform.Find("Fit/FitCat").gameObject.AddComponent<playball>());
        foreach (string path in TapTargets) all.Find(path);

        all.Find("Cat/cat_qisi_73_qiu").gameObject.AddComponent<CatAround>();
        GameObject trampoline = all.Find("PlayCat/cat_qisi_56_bengchuagn_1_4").gameObject;
        trampoline.AddComponent<Cat_Beng_Contr>().Cat_Bengs = Kids(trampoline, "Cat_Beng", 4); // ChangeCat(1..5) uses 0..3
        all.Find("PlayCat/cat_qisi/cat_qisi_74_qiuqian").gameObject.AddComponent<SwingCamera>();
        all.Find("living_room/keting/lvflower").gameObject.AddComponent<FlowerScript>();
        GameObject fridge = all.Find("eat_room/chufang/bingxiang").gameObject;
        openthedoor doors = fridge.AddComponent<openthedoor>();
        doors.IceUpDoor = Use(doors.IceUpDoor, fridge.transform.Find("IceUpDoor").gameObject);
        doors.IceDownDoor = Use(doors.IceDownDoor, fridge.transform.Find("IceDownDoor").gameObject);
        fridge.AddComponent<OpenIceDoor>();
        all.Find("bath_room/weishengjian/zaojin").gameObject.AddComponent<move>();
        all.Find("bath_room/weishengjian/huasa").gameObject.AddComponent<movelinyu>();
        all.Find("play_room/youlechang/ball").gameObject.AddComponent<ballrotate>();
        Hide(main, HiddenInMainGame);
    }

    // playball's outfit lists, one entry per piece in Config.xml: 8 hats, 6 glasses.
    static void Outfit(playball p)
    {
        p.Hats = Kids(p.gameObject, "Hats", 8);
        p.Glasses = Kids(p.gameObject, "Glasses", 6);
    }

    static void BuildCanvas(GameObject canvas, GameObject data)
    {
        canvas.AddComponent<GamePay>();
        canvas.AddComponent<maincamerafit>();
        Transform ui = canvas.transform;
        ui.Find("toolbar").gameObject.AddComponent<toolbarmove>();
        ui.Find("BuyItemHint").gameObject.AddComponent<BuyItemHint>();
        ui.Find("MagicCat/OpenEffect").gameObject.AddComponent<MagicEffectBG>();
        ui.Find("batheroom/GotGold").gameObject.AddComponent<UGUISpriteAnimation>().SpriteFrames =
            Enumerable.Range(0, 6).Select(i => Resources.Load<Sprite>("batheroom/GotGold_" + i)).ToList();
        // The slots sit where JigsawManager.put_picture snaps a matching piece; a drop goes to the nearest.
        Vector3[] slots = { new Vector3(-96, 272, 0), new Vector3(267, 234, 0), new Vector3(629, 272, 0), new Vector3(-132.5f, -16, 0),
            new Vector3(267, -16, 0), new Vector3(669, -16, 0), new Vector3(-93, -302, 0), new Vector3(268, -264, 0), new Vector3(629, -302, 0) };
        for (int i = 0; i < 9; i++)
        {
            GameObject slot = ui.Find("Jigsaw/Jigsaw/jigsaw_" + i).gameObject;
            slot.AddComponent<JigsawItem>().pid = i;
            slot.transform.localPosition = slots[i];
        }
        foreach (string shop in new[] { "Food", "Toy" })
            for (int i = 1; i <= 6; i++)
            {
                ShopFoodItem item = ui.Find("Shopping/" + shop + "/food_" + i).gameObject.AddComponent<ShopFoodItem>();
                item._GameData = Use(item._GameData, data);
                item.ShoppingTrolley = Use(item.ShoppingTrolley, ui.Find("Shopping/" + shop + "/ShoppingTrolley"));
            }

        // Tabs and lists in cloth type order 1..5; ShowClothes fills ClothMove/<type>/Viewport/Content.
        FittingRoom room = ui.Find("Fitting Room").gameObject.AddComponent<FittingRoom>();
        string[] types = { "shirt", "hat", "neck", "glass", "shoe" };
        room.Clothes = types.Select(t => room.ClothMove.transform.Find(t).gameObject).ToList();
        room.FitItems = new List<FitItem>();
        for (int i = 0; i < types.Length; i++)
        {
            FitItem tab = ui.Find("Fitting Room/FitItem" + (i + 1)).gameObject.AddComponent<FitItem>();
            tab.type = i + 1;
            tab.fitroom = Use(tab.fitroom, room);
            room.FitItems.Add(tab);
        }
        ui.Find("Fitting Room/ModelRotate").gameObject.AddComponent<ModelRotate>().speed = 10f;
        Hide(canvas, HiddenInCanvas);
    }

    static void BuildGameData(GameObject data, Transform main, Transform ui, GameObject music, GameObject camera)
    {
        Transform all = main.Find("AllGameObject");
        Transform wc = all.Find("bath_room/weishengjian");
        playball cat = all.Find("Cat").GetComponent<playball>();

        // Awake runs in the order added, after all are on: GameRoot's, which uses the others, last.
        CatController control = data.AddComponent<CatController>();
        control.box = Use(control.box, cat.gameObject);
        control.ball = Use(control.ball, all.Find("play_room/youlechang/ball").gameObject);
        control.PaoPao = Use(control.PaoPao, cat.cat_paomo);
        control.PaoPao1 = Use(control.PaoPao1, cat.cat_papmo1);
        control.fitcat = Use(control.fitcat, main.Find("Fit/FitCat").gameObject);
        control.caiqiu = Use(control.caiqiu, all.Find("Cat/cat_qisi_73_qiu").gameObject);
        control.qiuqian = Use(control.qiuqian, all.Find("PlayCat/cat_qisi/cat_qisi_74_qiuqian").gameObject);
        control.huaticat = Use(control.huaticat, all.Find("PlayCat/cat_qisi_57_huati").gameObject);
        control.bengcat = Use(control.bengcat, all.Find("PlayCat/cat_qisi_56_bengchuagn_1_4").gameObject);
        control.wc_door = Use(control.wc_door, wc.Find("wc_door").gameObject);
        control.wc_door_open = Use(control.wc_door_open, wc.Find("wc_door_open"));
        control.wc_door_close = Use(control.wc_door_close, wc.Find("wc_door_close"));
        control.opendoors = Use(control.opendoors, all.Find("eat_room/chufang/bingxiang").GetComponent<openthedoor>());

        data.AddComponent<AnimationController>();
        AudioController audio = data.AddComponent<AudioController>();
        audio.GameMusic = Use(audio.GameMusic, music.GetComponent<AudioSource>());
        // The Inspector's child for this field is the "CatSound" object that ShowSound finds by name.
        audio.CatSound.Sounds = Scenes.Clips(104);
        audio.Sounds = Scenes.Clips(1);
        audio.Musics = Scenes.Clips(2);

        data.AddComponent<OpenLivingDoor>();
        PhotoShare photo = data.AddComponent<PhotoShare>();
        photo.maincamera = Use(photo.maincamera, camera.GetComponent<Camera>());
        photo._GameDate = Use(photo._GameDate, data);
        photo.PicturePath = ""; // a serialized string is empty, never null
        data.AddComponent<JigsawManager>();
        Discount discount = data.AddComponent<Discount>();
        discount.DiscountUI = Use(discount.DiscountUI, ui.Find("Discount").gameObject);
        data.AddComponent<SignReward>();
        ShowEffect effect = data.AddComponent<ShowEffect>();
        effect._GameData = Use(effect._GameData, data);
        effect.EffectsGameObject = Use(effect.EffectsGameObject, ui.Find("LevelUp").gameObject);
        effect.effect_levelup = Use(effect.effect_levelup, ui.Find("LevelUp/level_bg").gameObject);
        effect.ellect_gotitem = Use(effect.ellect_gotitem, ui.Find("LevelUp/gotitem_bg").gameObject);

        GameRoot root = data.AddComponent<GameRoot>();
        root.ConfigAsset = Resources.Load<TextAsset>("Config");
        root._GameMusic = Use(root._GameMusic, music);
        root.MainGameObject = Use(root.MainGameObject, all.gameObject);
        root.wc_water_uv = Use(root.wc_water_uv, wc.Find("Cylinder001").gameObject);
    }

    // Points an Inspector field at the scene object it has to be. The blank child the Inspector made
    // for the field is hidden at once, so its scripts never wake, and removed.
    static T Use<T>(T blank, T real) where T : Object
    {
        GameObject made = blank as GameObject ?? (blank as Component)?.gameObject;
        if (made != null && made != (real as GameObject ?? (real as Component)?.gameObject))
        {
            made.SetActive(false);
            Object.Destroy(made);
        }
        return real;
    }

    static List<GameObject> Kids(GameObject parent, string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => parent.transform.Find(name + i).gameObject).ToList();
    }

    static void Hide(GameObject parent, string[] paths)
    {
        foreach (string path in paths) parent.transform.Find(path).gameObject.SetActive(false);
    }
}
