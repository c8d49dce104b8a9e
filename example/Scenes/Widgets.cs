// The widgets scene: a camera, UIRoot, the four NGUI widget prefabs, and a caller that shows a message box, a tip and the loading dialog.
using UnityEngine;

public static partial class Scenes
{
    static void Widgets()
    {
        GameObject box = Engine.Prefab("UI/ui_msg_box");
        Add<UIPanel>(box);
        Add<UILabel>(Obj("label_msg", box, 0, 40));
        GameObject row = Obj("layer_btn", box, 0, -80);
        Add<UIWidget>(row);
        // The editor's button texts: keys of Data/MyText, or plain text that stays as it is.
        string[] texts = { "btn_cancel", "btn_confirm", "btn_confirm", "OK" };
        for (int i = 1; i <= 4; i++)
        {
            GameObject btn = Obj("btn0" + i, row, (i - 1) * 170);
            Add<UIButton>(btn);
            Add<UILabel>(Obj("label_content", btn), "text", texts[i - 1]);
        }

        GameObject tips = Engine.Prefab("UI/ui_tips");
        Add<UIPanel>(tips);
        GameObject content = Obj("layer_content", Obj("anchor_top", tips, 0, 300));
        Add<UISprite>(Obj("sp_bg", content), "spriteName", "tips_bg");
        Add<UILabel>(Obj("label_tips", content));

        GameObject loading = Engine.Prefab("UI/ui_loading");
        Add<UIPanel>(loading);
        Add<UISprite>(Obj("sp_bg", loading), "spriteName", "loading_bg");
        Add<UILabel>(Obj("label_msg", loading), "text", "loading...");

        GameObject mask = Engine.Prefab("UI/ui_mask");
        Add<UIPanel>(mask);
        GameObject maskBg = Obj("sp_bg", mask);
        Add<UIButton>(maskBg);
        Add<UISprite>(maskBg, "spriteName", "mask_bg");

        Open("Widgets", () =>
        {
            MainCamera(0, 0, -10, 375);
            Obj("UIRoot");
            Add<WidgetsCaller>(Obj("WidgetsCaller"));
        });
    }

    /// <summary>The host's caller of the widget layer (no game script shows these).</summary>
    class WidgetsCaller : MonoBehaviour
    {
        void Start()
        {
            UIManager ui = UIManager.GetInstance();
            ui.InitUI();
            ui.uiMsgBox.ShowWithAction("Save your changes?", () => Debug.Log("confirmed"));
            ui.uiTips.ShowWithMsg("Level saved");
            ui.uiLoading.ShowWithMsg("Loading level...");
        }
    }
}
