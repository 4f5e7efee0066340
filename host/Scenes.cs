// The scenes as Unity would load them: the project scripts that sit in each scene and that no code
// creates, their Inspector values, built inactive and then activated so Awake runs as in Unity.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>The main game scene that StartLoading goes on to (its name is Inspector data).</summary>
    public const string Main = "main";
    /// <summary>The mini game that LoadingMini goes on to; it is not in the source.</summary>
    public const string Mini = "minigame";

    public static void Build(string name)
    {
        switch (name)
        {
            case "loading": Loading(); break;
            case "StartLoading": LoadingScreen(Main); break;
            case "LoadingMini": LoadingScreen(Mini); break;
            case Main: MainScene.Build(); break;
            default: EngineLoop.Output("scene " + name + " is not in the source: nothing to show"); break;
        }
    }

    /// <summary>The prefabs under Resources/ that carry the game's scripts.</summary>
    public static void Prefabs()
    {
        EngineLoop.Prefab("GameSound", typeof(ShowSound));
        EngineLoop.Prefab("FitRoom/Cloth", typeof(ClothItem));
        EngineLoop.Prefab("food_item_", typeof(FoodItem));
        EngineLoop.Prefab("toy_item_", typeof(ToyItem));
        EngineLoop.Prefab("prop_item_", typeof(magicreward));
        EngineLoop.Prefab("task_item_", typeof(TaskItem));
        EngineLoop.Prefab("shop_gold_", typeof(Shop_Gold));
        EngineLoop.Prefab("shop_money_", typeof(Shop_Money));
        EngineLoop.Prefab("jinbi", typeof(gotgold));
        EngineLoop.Prefab("piece_", typeof(UGUIDrag));
        EngineLoop.Prefab("food_buy_item", typeof(flytocar));
        EngineLoop.Prefab("CanvasLoad/SpecialOffer", typeof(SpecialOfferScript));
        EngineLoop.Prefab("CanvasLoad/ReturnTT", typeof(ReturnTTScript));
        EngineLoop.Prefab("CanvasLoad/TextHint", typeof(TextHintScript));
        EngineLoop.Prefab("CanvasLoad/PlayVideoBox", typeof(PlayVideoBoxScript));
    }

    /// <summary>An inactive root, to be filled and then activated.</summary>
    public static GameObject Root(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    public static List<AudioClip> Clips(int count)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip { name = "clip" + i }).ToList();
    }

    static void Loading()
    {
        GameObject music = Root("GameMusic");
        music.AddComponent<AudioSource>();
        GameObject canvas = Root("Canvas");
        canvas.AddComponent<loading>();
        LoadAudioController sound = canvas.AddComponent<LoadAudioController>();
        sound.GameMusic = music.GetComponent<AudioSource>();
        sound.Sounds = Clips(2);
        canvas.AddComponent<AudioSource>();

        Transform view = canvas.transform.Find("Select/Scroll View");
        EnhanceScrollView scroll = view.gameObject.AddComponent<EnhanceScrollView>();
        scroll.scaleCurve = new AnimationCurve(new Keyframe(0f, 0.6f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0.6f));
        scroll.positionCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
        for (int i = 0; i < 3; i++)
        {
            GameObject cat = view.Find("cat_" + i).gameObject;
            scroll.listEnhanceItems.Add(cat.AddComponent<EnhanceItem>());
            cat.AddComponent<UDragEnhanceView>();
        }
        music.SetActive(true);
        canvas.SetActive(true);
    }

    static void LoadingScreen(string next)
    {
        GameObject canvas = Root("Canvas");
        canvas.AddComponent<StartLoading>().nextSceneName = next;
        canvas.SetActive(true);
    }
}
