// The NGUI widget layer through the widgets scene: message box, tip, loading dialog, mask, texts.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens the widgets scene, drives its buttons with press commands or calls UIManager
/// directly, and reads the depths, active flags and printed labels of the cloned dialog prefabs.
/// </summary>
public class WidgetsTests
{
    const string Box = "ui_msg_box(Clone)";
    const string Cancel = Box + "/layer_btn/btn01";
    const string Confirm = Box + "/layer_btn/btn02";
    const string Mask = "ui_mask(Clone)";
    const string Loading = "ui_loading(Clone)";

    /// <summary>
    /// The depth is read from the UIPanel on the named object, so the path must point at an object
    /// that holds a panel.
    /// </summary>
    static int Depth(Play p, string path) { return p.Find(path).GetComponent<UIPanel>().depth; }

    /// <summary>
    /// Reads activeSelf, so an object shows as visible even when one of its parents is inactive.
    /// </summary>
    static bool Shown(Play p, string path) { return p.Find(path).activeSelf; }

    [Fact]
    public void MessageBoxShowsCancelAndConfirmOverTheMaskAndCloses()
    {
        var p = new Play("widgets");
        string box = p.Printed(Box);
        Assert.Contains("label_msg (0.00, 40.00, 0.00) (0.00, 0.00, 0.00), label \"Save your changes?\"", box);
        Assert.Contains("btn01 (-115.00, -80.00, 0.00) (0.00, 0.00, 0.00), button enabled\n      label_content (-115.00, -80.00, 0.00) (0.00, 0.00, 0.00), label \"Cancel\"", box);
        Assert.Contains("btn02 (115.00, -80.00, 0.00) (0.00, 0.00, 0.00), button enabled\n      label_content (115.00, -80.00, 0.00) (0.00, 0.00, 0.00), label \"Confirm\"", box);
        Assert.Contains("btn03 (inactive)", box);
        Assert.Contains("btn04 (inactive)", box);
        // The mask sits exactly one depth below the message box.
        Assert.Equal(Depth(p, Box) - 1, Depth(p, Mask));

        // Each control gets a fresh scene because the first press closes the box; only Confirm
        // logs "log: confirmed", and tapping the mask background closes the box the same way
        // Cancel does.
        foreach ((string control, bool confirms) in new[] { (Confirm, true), (Cancel, false), (Mask + "/sp_bg", false) })
        {
            p = new Play("widgets");
            Assert.Equal(confirms, p.Do("press " + control).Contains("log: confirmed"));
            Assert.False(Shown(p, Box), control);
            Assert.False(Shown(p, Mask), control);
        }
    }

    [Fact]
    public void TipGrowsInStaysAndShrinksAway()
    {
        var p = new Play("widgets");
        Transform content = p.Find("ui_tips(Clone)/anchor_top/layer_content").transform;
        Assert.Contains("label \"Level saved\"", p.Printed("ui_tips(Clone)"));
        // At start the tip is still part way through growing, somewhere between 0.1 and 0.9 of
        // full scale.
        Assert.InRange(content.localScale.x, 0.1f, 0.9f);
        p.Do("wait 0.1");
        Assert.Equal(Vector3.one, content.localScale);
        p.Do("wait 1.4");
        Assert.Equal(Vector3.one, content.localScale);
        p.Do("wait 0.06");
        // At about 1.56 s the tip has begun shrinking but is still shown; 0.06 s later it is
        // hidden and left at scale 0.05.
        Assert.InRange(content.localScale.x, 0.1f, 0.9f);
        Assert.True(Shown(p, "ui_tips(Clone)"));
        p.Do("wait 0.06");
        Assert.False(Shown(p, "ui_tips(Clone)"));
        Assert.Equal(0.05f, content.localScale.x, 4);
    }

    [Fact]
    public void LoadingShowsItsMessageThenLoadingAgain()
    {
        var p = new Play("widgets");
        Assert.Contains("label_msg (0.00, 0.00, 0.00) (0.00, 0.00, 0.00), label \"Loading level...\"", p.Printed(Loading));
        UILoadingDialog loading = UIManager.GetInstance().uiLoading;
        loading.HideSelf();
        Assert.False(Shown(p, Loading));
        loading.ShowSelf();
        // After hiding and showing again, the message falls back to the default "loading..." text.
        Assert.Contains("label \"loading...\"", p.Printed(Loading));
    }

    [Fact]
    public void LabelsHoldingATextKeyShowItsTextAndIdsAreUnique()
    {
        var p = new Play("widgets");
        // btn03 and btn04 go unused by a two-button box; the prefab gives them "btn_confirm" and "OK".
        Assert.Contains("label \"Confirm\"", p.Printed(Box + "/layer_btn/btn03"));
        Assert.Contains("label \"OK\"", p.Printed(Box + "/layer_btn/btn04"));
        string id = MyUtility.GenerateUniqueId();
        // The id is 32 lowercase hexadecimal characters, and two calls in a row give different
        // values.
        Assert.Matches(new Regex("^[0-9a-f]{32}$"), id);
        Assert.NotEqual(id, MyUtility.GenerateUniqueId());
    }

    [Fact]
    public void PoppingADialogTakesTheOnesAboveItOnly()
    {
        var p = new Play("widgets");
        UIManager ui = UIManager.GetInstance();
        Assert.Equal(210, Depth(p, Box));
        Assert.Equal(220, Depth(p, Loading));
        Assert.Same(ui.uiLoading, ui.PeekDialogLayer());
        p.Do("press " + Cancel);
        // Cancelling the message box also removes the loading dialog stacked above it, which
        // leaves the stack empty.
        Assert.Null(ui.PeekDialogLayer());
        ui.uiLoading.ShowWithMsg("Saving...");
        // With the stack empty, the loading dialog takes the lowest depth, 210.
        Assert.Equal(210, Depth(p, Loading));
        ui.PopDialogLayer(ui.uiMsgBox);
        // Popping the message box while it is not on the stack leaves the loading dialog in place.
        Assert.Same(ui.uiLoading, ui.PeekDialogLayer());
    }

    [Fact]
    public void MaskReturnsUnderTheNextDialogAndPeelsIt()
    {
        var p = new Play("widgets");
        UIManager ui = UIManager.GetInstance();
        p.Do("press " + Cancel);
        ui.uiLoading.ShowWithMsg("Saving...");
        ui.uiMsgBox.ShowWithAction("Quit?", null);
        Assert.Equal(220, Depth(p, Box));
        // The mask moves to one below the topmost dialog: 219 under the box at 220.
        Assert.Equal(219, Depth(p, Mask));
        p.Do("press " + Mask + "/sp_bg");
        Assert.False(Shown(p, Box));
        Assert.True(Shown(p, Mask));
        // After the first tap the mask stays up and drops to 209, one below the loading dialog at
        // 210, so a second tap closes that dialog too.
        Assert.Equal(209, Depth(p, Mask));
        p.Do("press " + Mask + "/sp_bg");
        Assert.False(Shown(p, Loading));
        Assert.Null(ui.PeekDialogLayer());
    }
}
