// The Devour level editor, level select and the way to the battlefield and back, through
// the devour scene.
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
    /// <summary>
    /// Ends in '/', so member paths are appended directly.
    /// </summary>
    const string E = "UIRoot/ui_battlefield_editor(Clone)/";
    const string Hud = "UIRoot/ui_battlefield_zone(Clone)";

    static string Label(Play p, string path) { return p.Find(E + path).GetComponent<UILabel>().text; }

    static bool On(Play p, string path) { return p.Find(E + path).GetComponent<UIToggle>().value; }

    static bool Shown(Play p, string path) { return p.Find(path) != null && p.Find(path).activeInHierarchy; }

    /// <summary>
    /// One line per level button, taken from GameStateManager's printed GUI.
    /// </summary>
    static string[] Buttons(Play p) { return p.Printed("GameStateManager").Split('\n').Where(l => l.Contains("\"Battle")).ToArray(); }

    [Fact]
    public void EditorStartsWithAGridSizedBySlidersOrBySavedLevel()
    {
        var p = new Play("devour");
        Assert.True(Shown(p, E));
        // Defaults: 4 columns and 3 rows, matching the blank 3×4 grid.
        Assert.Equal(("4", "3"), (Label(p, "SliderCol/Col"), Label(p, "SliderRow/Row")));
        Assert.Equal(new[] { ". . . .", ". . . .", ". . . ." }, DevourTests.Board(p, 3, 4));
        Assert.Null(p.Find("Zone/Slot_3_0"));

        // In these tests slider values 0, 0.25 and 0.75 give 0, 2 and 6.
        p.Do("slide " + E + "SliderCol 0.75", "slide " + E + "SliderRow 0.25");
        Assert.Equal(("6", "2"), (Label(p, "SliderCol/Col"), Label(p, "SliderRow/Row")));
        Assert.Equal(new[] { ". . . . . .", ". . . . . ." }, DevourTests.Board(p, 2, 6));
        Assert.Null(p.Find("Zone/Slot_2_0"));

        p.Do("click @Zone/Slot_0_0", "press " + E + "TableSlotType/7_SlotType_SplitBomb", "press " + E + "BtnSaveOne", "press " + E + "BtnSaveAll");
        // Arms are read from the cell rather than assumed, so the restart can be compared against
        // them.
        string arms = DevourTests.Cell(p, "Zone/Slot_0_0"), saved = PlayerPrefs.GetString("BattleFieldDatas");
        p = new Play("devour", p.dataPath);
        // After a restart the editor shows the saved level.
        Assert.Equal(new[] { arms + " . . . . .", ". . . . . ." }, DevourTests.Board(p, 2, 6));
        Assert.Null(p.Find("Zone/Slot_2_0"));
        p.Do("click @Zone/Slot_0_0", "press " + E + "TableBombType/1_BombType_Up", "press " + E + "BtnSaveAll"); // the shown level is not the saved one
        Assert.Equal(saved, PlayerPrefs.GetString("BattleFieldDatas"));
    }

    [Fact]
    public void TapSelectsASlotAndTheTablesEditIt()
    {
        var p = new Play("devour");
        p.Do("seed 3", "click @Zone/Slot_1_2");
        // Selecting a slot draws a 5-point line, the first thing Zone prints.
        Assert.Contains("line 5 points", p.Printed("Zone").Split('\n')[0]);
        Assert.True(Shown(p, E + "TableSlotType"));
        // A new slot starts as a blank.
        Assert.True(On(p, "TableSlotType/3_SlotType_Blank"));

        p.Do("press " + E + "TableSlotType/5_SlotType_Pipe");
        string pipe = DevourTests.Cell(p, "Zone/Slot_1_2");
        // The pipe type chosen is random; the toggle named after its number and PipeType name must
        // be on.
        Assert.True(On(p, "TablePipeType/" + pipe + "_PipeType_" + (PipeType)int.Parse(pipe)));
        p.Do("press " + E + "TablePipeType/6_PipeType_PipeVertical");
        Assert.Equal("6", DevourTests.Cell(p, "Zone/Slot_1_2"));

        p.Do("press " + E + "TableSlotType/6_SlotType_PropBomb");
        Assert.Equal("P", DevourTests.Cell(p, "Zone/Slot_1_2"));
        Assert.True(Shown(p, E + "TablePropType") && !Shown(p, E + "TablePipeType"));

        p.Do("press " + E + "TableSlotType/7_SlotType_SplitBomb");
        string arms = DevourTests.Cell(p, "Zone/Slot_1_2");
        Assert.True(arms.Count(ch => ch == '1') > 1, arms);
        Assert.True(Shown(p, E + "TableBombType") && !Shown(p, E + "TablePropType"));
        string[] dirs = { "1_BombType_Up", "2_BombType_Right", "3_BombType_Down", "4_BombType_Left" };
        // The direction toggles mirror the cell's arms in the order up, right, down, left.
        Assert.Equal(arms.Substring(1), string.Concat(dirs.Select(d => On(p, "TableBombType/" + d) ? 1 : 0)));
        p.Do("press " + E + "TableBombType/1_BombType_Up", "press " + E + "TableBombType/2_BombType_Right");
        // Pressing Up and Right flips the first two arms.
        arms = "*" + (arms[1] == '1' ? 0 : 1) + (arms[2] == '1' ? 0 : 1) + arms.Substring(3);
        Assert.Equal(arms, DevourTests.Cell(p, "Zone/Slot_1_2"));

        p.Do("slide " + E + "SliderHP 1");
        Assert.Equal("1", Label(p, "SliderHP/HP"));
        p.Do("slide " + E + "SliderHP 0");
        Assert.Equal("0", Label(p, "SliderHP/HP"));

        // Selected again after another split bomb, its own arms show; after a blank, it keeps arms and hp.
        p.Do("click @Zone/Slot_0_0", "press " + E + "TableSlotType/7_SlotType_SplitBomb", "click @Zone/Slot_1_2");
        Assert.True(Shown(p, E + "TableBombType"));
        Assert.Equal(arms.Substring(1), string.Concat(dirs.Select(d => On(p, "TableBombType/" + d) ? 1 : 0)));
        p.Do("click @Zone/Slot_0_1", "click @Zone/Slot_1_2", "press " + E + "BtnSaveOne", "press " + E + "BtnSaveAll");
        Assert.Equal(arms, DevourTests.Cell(p, "Zone/Slot_1_2"));
        // The saved JSON keeps this slot as a split bomb with hp 0.
        Assert.Contains("{\"slotType\":7,\"row\":1,\"col\":2,\"hp\":0,", p.Find(E + "BtnInput/Input").GetComponent<UIInput>().value);

        // After a resize a tap on the same cell selects the new slot there.
        p.Do("slide " + E + "SliderCol 0.75", "click @Zone/Slot_1_2");
        // The click picks the resized grid's Slot_1_2, so its line is drawn again.
        Assert.Contains("line 5 points", p.Printed("Zone").Split('\n')[0]);
    }

    [Fact]
    public void SaveOneAddsALevelSaveAllKeepsThemAllForTheNextStart()
    {
        var p = new Play("devour");
        p.Do("press " + E + "BtnSaveOne");
        // One save gives exactly one button, Battle0, at (140, 10, 120, 120).
        Assert.Equal(new[] { "gui button (140, 10, 120, 120) \"Battle0\"" }, Buttons(p));
        p.Do("click @Zone/Slot_0_0", "slide " + E + "SliderHP 1", "slide " + E + "SliderHP 0"); // an edit after saving leaves the saved level
        p.Do("slide " + E + "SliderCol 0.25", "press " + E + "BtnSaveOne");
        // The JSON field stays hidden until Save all.
        Assert.False(Shown(p, E + "BtnInput"));
        p.Do("press " + E + "BtnSaveAll");
        string json = PlayerPrefs.GetString("BattleFieldDatas");
        // The first level keeps hp 1 for slot 0_0, set before that saved level was edited.
        Assert.StartsWith("[{\"mapX\":4,\"mapY\":3,\"allSlots\":[{\"slotType\":3,\"row\":0,\"col\":0,\"hp\":1,", json);
        // The second level is 2 columns wide, from slider 0.25.
        Assert.Contains("},{\"mapX\":2,\"mapY\":3,", json);
        Assert.True(Shown(p, E + "BtnInput"));
        Assert.Equal(json, p.Find(E + "BtnInput/Input").GetComponent<UIInput>().value);
        p.Do("press " + E + "BtnInput");
        // Pressing the field hides it.
        Assert.False(Shown(p, E + "BtnInput"));

        p = new Play("devour", p.dataPath);
        Assert.Equal(2, Buttons(p).Length);
        // Two buttons, and the editor shows the first saved level, the blank 4×3 one.
        Assert.Equal(new[] { ". . . .", ". . . .", ". . . ." }, DevourTests.Board(p, 3, 4));
    }

    [Fact]
    public void LevelButtonsPlayAndMenuLeadBetweenEditorLevelSelectAndBattle()
    {
        var p = new Play("devour");
        p.Do("click @Zone/Slot_0_0", "press " + E + "TableSlotType/1_SlotType_OriginBomb", "press " + E + "BtnSaveOne");
        p.Do("press " + E + "BtnPlay", "wait 0.1");
        Assert.False(Shown(p, E));
        // Play leaves the editor for level select, and no board exists.
        Assert.Null(p.Find("Zone"));
        Assert.Single(Buttons(p));

        p.Do("seed 1", "click 200 680", "wait 0.1");
        Assert.NotNull(p.Find("Devour"));
        Assert.True(Shown(p, Hud));
        Assert.Equal("*1000", DevourTests.Cell(p, "Zone/Slot_0_0"));
        // The battle replaces the level buttons.
        Assert.Empty(Buttons(p));

        p.Do("press " + Hud + "/anchor_top_left/btn_menu", "wait 0.1");
        Assert.False(Shown(p, Hud));
        Assert.Null(p.Find("Devour"));
        // Menu removes the Devour object and brings back one button.
        Assert.Single(Buttons(p));

        p.Do("click 200 680", "wait 0.1", "hold @Zone/Slot_0_0 1", "wait 0.6");
        Assert.True(Shown(p, Hud));
        string next = DevourTests.Cell(p, "Zone/NextSlotParent/NextSlot");
        p.Do("press " + Hud + "/anchor_top_right/btn_generate", "wait 0.1");
        // A second entry works as the first: the cleared slot takes the previewed slot.
        Assert.Equal(next, DevourTests.Cell(p, "Zone/Slot_0_0"));
    }

    [Fact]
    public void TapsOffTheGridAreIgnoredAndEmptyGridsSaveNothing()
    {
        var p = new Play("devour");
        p.Do("seed 1", "click @Zone/Slot_1_2", "press " + E + "TableSlotType/5_SlotType_Pipe");

        p.Do("click 1300 40");
        // A tap off the grid leaves the selection and its table as they were.
        Assert.True(On(p, "TableSlotType/5_SlotType_Pipe"));
        // The outline's first point stays where it was drawn for Slot_1_2.
        Assert.Equal(new Vector3(0.125f, 0.5f, 0), p.Find("Zone").GetComponent<LineRenderer>().GetPosition(0));

        p.Do("slide " + E + "SliderCol 0", "press " + E + "BtnSaveOne");
        Assert.Equal("0", Label(p, "SliderCol/Col"));
        // With 0 columns, Save one adds no level button.
        Assert.Empty(Buttons(p));
    }
}
