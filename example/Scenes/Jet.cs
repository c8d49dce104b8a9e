// The jet scene: the "veteran driver" car game. A camera looking down +Z at the board, JetManager
// with its board root, sounds and three UI panels, a ShareManager beside its ShareSDK, a PingFPS;
// prefabs Jet, ImageItem, PropStraight, PropBend and Fork.
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;

public static partial class Scenes
{
    static void Jet()
    {
        // The car: the click ray comes from the camera along +Z, so the car's box reaches further
        // toward the camera than a cell's and a click on a car hits the car first.
        GameObject jet = Engine.Prefab("Jet");
        jet.tag = "Jet";
        jet.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
        AudioSource sound1 = Obj("Sound1", jet).AddComponent<AudioSource>();
        AudioSource sound2 = Obj("Sound2", jet).AddComponent<AudioSource>();
        Add<SpriteRenderer>(Obj("Skin", jet));
        Add<JetCarEvent>(jet, "audioSource", sound1, "audioSource2", sound2);

        GameObject item = Engine.Prefab("ImageItem");
        item.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
        Add<SpriteRenderer>(item, "sprite", new Sprite("ImageItem"));
        Add<JetCellUtil>(item);
        foreach (string name in new[] { "PropStraight", "PropBend", "Fork" })
        {
            Add<SpriteRenderer>(Engine.Prefab(name), "sprite", new Sprite(name));
        }

        Open("Jet", () =>
        {
            MainCamera(0, -2, -10, 10);

            GameObject canvas = Ui("Canvas", null, 667, 375, 1334, 750);
            Canvas canvasComp = canvas.AddComponent<Canvas>();

            GameObject ready = Ui("UIReady", canvas, 667, 375, 1334, 750);
            Button racing = Add<Button>(Ui("BtnRacing", ready, 467, 200, 240, 80));
            Button challenge = Add<Button>(Ui("BtnChallenge", ready, 867, 200, 240, 80));
            JetUIReady uiReady = Add<JetUIReady>(ready, "btnModeRacing", racing, "btnModeChallenge", challenge,
                "textInstruction", Add<Text>(Ui("TextInstruction", ready, 667, 450, 900, 300)));
            racing.onClick.AddListener(uiReady.EnterModeRacing);
            challenge.onClick.AddListener(uiReady.EnterModeChallenge);
            Add<Button>(Ui("BtnInstruction", ready, 1234, 690, 160, 60)).onClick.AddListener(uiReady.ShowInstruction);

            GameObject fighting = Ui("UIFighting", canvas, 667, 375, 1334, 750);
            JetUIFighting uiFighting = Add<JetUIFighting>(fighting,
                "canvas", canvasComp,
                "slider", Add<Slider>(Ui("Slider", fighting, 200, 700, 300, 20)),
                "textInfo", Add<Text>(Ui("TextInfo", fighting, 1100, 600, 400, 80)),
                "textBalance", Add<Text>(Ui("TextBalance", fighting, 1100, 450, 300, 150)),
                "symboleSpeed", JetSymbol("SymbolSpeed", fighting),
                "symboleCars", JetSymbol("SymbolCars", fighting));

            GameObject result = Ui("UIResult", canvas, 667, 375, 1334, 750);
            GameObject bg = Ui("BgResult", result, 667, 420, 600, 400);
            Add<Image>(bg, "sprite", new Sprite("BgResult"));
            GameObject tips = Ui("ScreenShotTips", result, 667, 40, 400, 40);
            Add<Text>(tips, "text", "正在截图…");
            Button again = Add<Button>(Ui("BtnAgain", result, 467, 140, 200, 70));
            Button back = Add<Button>(Ui("BtnReturn", result, 667, 140, 200, 70));
            Button share = Add<Button>(Ui("BtnShare", result, 867, 140, 200, 70));
            JetUIResult uiResult = Add<JetUIResult>(result,
                "textTitle", Add<Text>(Ui("TextTitle", bg, 667, 560, 500, 80)),
                "textScore", Add<Text>(Ui("TextScore", bg, 667, 420, 500, 120)),
                "mark", Add<Image>(Ui("Mark", bg, 867, 540, 120, 120), "sprite", new Sprite("Mark")),
                "btnAgain", again, "btnReturn", back, "btnShare", share,
                "bgResult", (RectTransform)bg.transform,
                "screenShotTips", (RectTransform)tips.transform,
                "audioSource", result.AddComponent<AudioSource>());
            again.onClick.AddListener(uiResult.OnClickAgain);
            back.onClick.AddListener(uiResult.OnClickReturn);
            share.onClick.AddListener(uiResult.OnClickShare);

            GameObject sharing = Obj("ShareManager");
            sharing.AddComponent<ShareSDK>();

            GameObject manager = Obj("JetManager");
            Add<JetManager>(manager,
                "root", Obj("Root", manager),
                "maxRow", 7,
                "maxCol", 5,
                "jetSkins", new[] { new Sprite("Car") },
                "sounds", new[] { new AudioClip("Start"), new AudioClip("SpeedUp"), new AudioClip("Crash"),
                    new AudioClip("Click"), new AudioClip("Engine"), new AudioClip("ResultEnd") },
                "audioSource", manager.AddComponent<AudioSource>(),
                "uiReady", uiReady,
                "uiFighting", uiFighting,
                "uiResult", uiResult,
                "shareManager", sharing.AddComponent<ShareManager>(),
                "lineMat", new Material("GridLine"));

            Obj("PingFPS").AddComponent<PingFPS>();
        });
    }

    static RectTransform JetSymbol(string name, GameObject parent)
    {
        GameObject go = Ui(name, parent, 1100, 350, 120, 40);
        Add<Image>(go, "sprite", new Sprite(name));
        return (RectTransform)go.transform;
    }
}
