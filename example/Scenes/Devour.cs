// The devour scene: camera, UIRoot, EasyTouch and GameStateManager, kept across scene loads; the
// SelectLevel and BattleField (Devour) scenes; the editor and HUD prefabs, the slot symbols and
// the explosion.
using UnityEngine;

public static partial class Scenes
{
    static void Devour()
    {
        Symbol(Engine.Prefab("Prefabs/StraightPipe"));
        Symbol(Engine.Prefab("Prefabs/BendPipe"));
        Symbol(Engine.Prefab("Prefabs/SlotSymbol"));
        GameObject explosion = Engine.Prefab("Prefabs/Explosion");
        Add<SpriteRenderer>(explosion, "sprite", new Sprite("Explosion"));
        EditorPrefab();
        ZonePrefab();

        Engine.RegisterScene("SelectLevel", () => { });
        Engine.RegisterScene("BattleField", () => Add<Devour>(Obj("Devour"), "explosion", explosion));

        Open("BattleFieldEditor", () =>
        {
            Object.DontDestroyOnLoad(MainCamera(0, 0, -10, 6));
            Object.DontDestroyOnLoad(Obj("UIRoot"));
            GameObject touch = Obj("EasyTouch");
            Add<EasyTouch>(touch);
            Object.DontDestroyOnLoad(touch);
            Add<GameStateManager>(Obj("GameStateManager"));
        });
    }

    /// <summary>A symbol mesh: a filter and a renderer with its own material.</summary>
    static void Symbol(GameObject go)
    {
        go.AddComponent<MeshFilter>().mesh = new Mesh { name = go.name };
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material(go.name);
    }

    /// <summary>UIDevourEditor's window: save and play buttons, the size and hp sliders, the toggle
    /// template and its four type tables, and the JSON box.</summary>
    static void EditorPrefab()
    {
        GameObject ui = Engine.Prefab("UI/ui_battlefield_editor");
        Add<UIPanel>(ui);
        Add<UIButton>(Obj("BtnSaveOne", ui, -560, 320));
        Add<UIButton>(Obj("BtnSaveAll", ui, -440, 320));
        Add<UIButton>(Obj("BtnPlay", ui, -320, 320));
        Slider(ui, "SliderCol", "Col", 9, -560, 260);
        Slider(ui, "SliderRow", "Row", 9, -560, 200);
        Slider(ui, "SliderHP", "HP", 0, -560, 140);
        GameObject template = Obj("ToggleTemplate", ui);
        Add<UIToggle>(template);
        Add<UILabel>(Obj("Label", template));
        template.SetActive(false);
        Add<UITable>(Obj("TableSlotType", ui, 420, 300));
        Add<UITable>(Obj("TablePropType", ui, 560, 300));
        Add<UITable>(Obj("TablePipeType", ui, 560, 300));
        Add<UITable>(Obj("TableBombType", ui, 560, 300));
        GameObject box = Obj("BtnInput", ui, 0, -300);
        Add<UIButton>(box);
        Add<UIInput>(Obj("Input", box));
        box.SetActive(false);
    }

    static void Slider(GameObject ui, string name, string label, int steps, float x, float y)
    {
        GameObject slider = Obj(name, ui, x, y);
        Add<UISlider>(slider, "numberOfSteps", steps, "rawValue", 0f);
        Add<UILabel>(Obj(label, slider, 120, 0));
    }

    /// <summary>UIBattleFieldZone's HUD: menu, generate and the four (hidden) direction toggles.</summary>
    static void ZonePrefab()
    {
        GameObject ui = Engine.Prefab("UI/ui_battlefield_zone");
        Add<UIPanel>(ui);
        Add<UIButton>(Obj("btn_menu", Obj("anchor_top_left", ui, -607, 315)));
        Add<UIButton>(Obj("btn_generate", Obj("anchor_top_right", ui, 607, 315)));
        GameObject grid = Obj("Grid", Obj("anchor_top_center", ui, 0, 315));
        Add<UIGrid>(grid);
        foreach (string name in new[] { "ToggleUp", "ToggleDown", "ToggleLeft", "ToggleRight" }) Add<UIToggle>(Obj(name, grid));
    }
}
