// The Survival board played through the example's survival scene.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a new Play of the survival scene from a fixed seed, types input commands, and
/// compares printed cell positions, colours and gui lines against exact expected lists, so the
/// expected values depend on both the seed and the frame timing of the waits.
/// </summary>
public class SurvivalTests
{
    const string Button = "click 1244 700"; // the corner button: Appoint, or Place when three are chosen

    /// <summary>
    /// Only these four printed colours are known; a cell printed in any other colour makes the
    /// Cells indexer throw KeyNotFoundException instead of failing an assertion.
    /// </summary>
    static readonly Dictionary<string, string> Colours = new Dictionary<string, string>
    {
        { "RGBA(1.000, 0.000, 0.000, 1.000)", "red" }, { "RGBA(0.000, 1.000, 0.000, 1.000)", "green" },
        { "RGBA(0.000, 0.000, 1.000, 1.000)", "blue" }, { "RGBA(1.000, 0.000, 1.000, 1.000)", "magenta" },
    };

    /// <summary>The board fills in Awake, before a typed seed can act, so the seed is set first.</summary>
    static Play Start(int seed)
    {
        // The same seed always gives the same queue colours, so the expected lists in each test
        // hold only for the seed that test passes (4, 10, 3 or 28).
        UnityEngine.Random.InitState(seed);
        return new Play("survival");
    }

    /// <summary>Every SurvivalCell as "(x, y, z) colour": y 1 on the board, z 4 in the queue.</summary>
    static List<string> Cells(Play p)
    {
        // Each SurvivalCell_ line is followed by a line that ends in its RGBA colour; the range
        // stops one short of the end, so l[i + 1] always exists.
        string[] l = p.Printed().Split('\n');
        // The first parenthesised group is the position; for example, a cell at (0.00, 0.00, 4.00)
        // whose next line ends RGBA(0.000, 0.000, 1.000, 1.000) becomes "(0.00, 0.00, 4.00) blue".
        return Enumerable.Range(0, l.Length - 1).Where(i => l[i].StartsWith("SurvivalCell_"))
            .Select(i => Regex.Match(l[i], @"\(.*?\)").Value + " " + Colours[l[i + 1].Substring(l[i + 1].IndexOf("RGBA"))]).ToList();
    }

    /// <summary>
    /// Only the middle value is preceded by ", " and followed by ", ", so this matches y 1.00
    /// alone; x 1.00 has no leading comma and z 1.00 is followed by ")".
    /// </summary>
    static List<string> Board(Play p) { return Cells(p).Where(c => c.Contains(", 1.00, ")).ToList(); }

    /// <summary>
    /// The order of lines is the order of printing, and the Equal assertions below depend on that
    /// order.
    /// </summary>
    static List<string> Gui(Play p) { return p.Printed().Split('\n').Where(l => l.StartsWith("gui ")).ToList(); }

    static Color Mark(Play p, string cell) { return p.Find(cell + "/Cube").GetComponent<Renderer>().sharedMaterial.color; }

    [Fact]
    public void StartSlidesOneQueuedCellOntoTheBoard()
    {
        Play p = Start(4);
        // Twenty-five MapCell_ objects form the 5 by 5 grid, addressed as MapCell_0_0 through
        // MapCell_4_4.
        Assert.Equal(25, p.Printed().Split('\n').Count(l => l.StartsWith("MapCell_")));
        Assert.Equal(Color.black, Mark(p, "MapCell_0_1"));
        p.Do("wait 1");
        Assert.Equal(Color.white, Mark(p, "MapCell_0_1"));
        // One cell has reached the board at y 1; five remain queued at y 0, z 4, spaced one unit
        // apart from x 0 down to -4.
        Assert.Equal(new[] { "(-1.00, 1.00, 2.50) blue", "(0.00, 0.00, 4.00) blue", "(-1.00, 0.00, 4.00) green",
            "(-2.00, 0.00, 4.00) green", "(-3.00, 0.00, 4.00) red", "(-4.00, 0.00, 4.00) blue" }, Cells(p));
    }

    [Fact]
    public void SwipeMovesTheRowThenOneCellComesIn()
    {
        Play p = Start(4);
        p.Do("wait 1", "drag @MapCell_0_0 @MapCell_0_3", "wait 0.56");
        // The row swipe has carried the single board cell from x -1 to x 0, and no new cell has
        // arrived yet.
        Assert.Equal(new[] { "(0.00, 1.00, 2.50) blue" }, Board(p));
        p.Do("wait 1");
        Assert.Equal(new[] { "(0.00, 1.00, 2.50) blue", "(-1.00, 1.00, 0.50) blue" }, Board(p));
        p.Do("drag 300 200 300 600", "drag 600 700 900 700", "wait 1.5"); // left of the columns, above the rows
        Assert.Equal(2, Board(p).Count);
        // Neither drag took effect: the board still holds 2 cells and the queue still holds 5.
        Assert.Equal(5, Cells(p).Count(c => c.Contains(", 0.00, 4.00)")));
        p.Do("drag @MapCell_0_0 @MapCell_0_3", "drag @MapCell_0_3 @MapCell_0_0", "wait 2"); // the second while the first's cell comes in
        Assert.Equal(4, Board(p).Count);
        // Nine cells in total with four on the board leaves five in the queue, so each accepted
        // swipe brought exactly one cell in and the queue was topped up.
        Assert.Equal(9, Cells(p).Count);
    }

    [Fact]
    public void MatchStepsNeighboursUpAndRemovesTheCentre()
    {
        Play p = Start(10); // three blue cells come next: a centre and two neighbours of its own type
        p.Do("wait 1", Button, "click @MapCell_4_4", "click @MapCell_4_3", "click @MapCell_3_4", Button, "wait 0.8");
        Assert.Equal(new[] { "(0.00, 1.00, 1.50) blue", "(2.00, 1.00, -1.50) blue", "(1.00, 1.00, -1.50) magenta",
            "(2.00, 1.00, -0.50) magenta" }, Board(p));
        p.Do("wait 0.6");
        // The centre at (2, 1, -1.5) is still present at 0.8 s and gone 0.6 s later.
        Assert.Equal(new[] { "(0.00, 1.00, 1.50) blue", "(1.00, 1.00, -1.50) magenta", "(2.00, 1.00, -0.50) magenta" }, Board(p));
    }

    [Fact]
    public void AppointedCellsAreFilledOneAfterAnother()
    {
        Play p = Start(4);
        p.Do("wait 1", Button, "click @MapCell_2_0", "click @MapCell_2_2");
        Assert.Equal(Color.black, Mark(p, "MapCell_2_0"));
        Assert.DoesNotContain(Gui(p), l => l.Contains("\"Place\"") || l.Contains("\"Appoint\""));
        p.Do("click @MapCell_2_4");
        Assert.Contains("gui button (1184, 10, 120, 80) \"Place\"", Gui(p));
        p.Do(Button, Button, "click @MapCell_2_4", "wait 0.08"); // Place, then the same spot and a chosen cell at once
        // At 0.08 s only the first of the three appointed cells is filled; the others turn white
        // one at a time.
        Assert.Equal(new[] { Color.white, Color.black, Color.black }, new[] { "2_0", "2_2", "2_4" }.Select(c => Mark(p, "MapCell_" + c)));
        Assert.DoesNotContain(Gui(p), l => l.Contains("\"Appoint\""));
        p.Do("wait 0.25");
        Assert.Equal(new[] { Color.white, Color.white, Color.black }, new[] { "2_0", "2_2", "2_4" }.Select(c => Mark(p, "MapCell_" + c)));
        p.Do("wait 1");
        Assert.Equal(new[] { "(-1.00, 1.00, 2.50) blue", "(-2.00, 1.00, 0.50) blue", "(0.00, 1.00, 0.50) green",
            "(2.00, 1.00, 0.50) green" }, Board(p));
        Assert.Contains("gui button (1184, 10, 120, 80) \"Appoint\"", Gui(p));
        p.Do(Button, "click @MapCell_3_0");
        Assert.Equal(Color.black, Mark(p, "MapCell_3_0"));
        // Choosing a new cell after a full round of placing prints no error or exception lines.
        Assert.DoesNotContain(p.lines, l => l.StartsWith("error") || l.StartsWith("exception"));
    }

    [Fact]
    public void FilledCellsAreLabelledTwoToTheirType()
    {
        Play p = Start(3);
        p.Do("wait 1");
        Assert.Equal(new[] { "(2.00, 1.00, 2.50) red" }, Board(p));
        Assert.Equal(new[] { "gui button (1184, 10, 120, 80) \"Appoint\"", "gui label (797, 213, 100, 100) \"1\"" }, Gui(p));
        // With no Appoint button in the list, a board of one filled cell shows a single label "1".
        p.Do(Button, "click @MapCell_0_3", "click @MapCell_1_4", "click @MapCell_4_0", Button, "wait 1"); // blue, blue, red: a match
        Assert.Equal(new[] { "gui button (1184, 10, 120, 80) \"Appoint\"", "gui label (732, 213, 100, 100) \"2\"",
            "gui label (797, 278, 100, 100) \"2\"", "gui label (537, 472, 100, 100) \"1\"" }, Gui(p));
        p.Do(Button, "click @MapCell_0_4"); // the removed centre can be chosen again
        // The chosen cell's button shows slot "0" at the spot where the centre was removed.
        Assert.Contains("gui button (797, 213, 60, 60) \"0\"", Gui(p));
    }

    [Fact]
    public void SwipesTakeTheLongerAxisWrapAndSkipEmptyLines()
    {
        Play p = Start(4);
        p.Do("wait 1", "drag @MapCell_4_3 @MapCell_1_3", "wait 1");
        Assert.Equal(new[] { "(-1.00, 1.00, 2.50) blue" }, Board(p));
        p.Do("drag @MapCell_4_1 @MapCell_1_3", "wait 0.56");
        // The second drag is longer along the other axis, and the cell's z wraps from 2.5 round to
        // -1.5.
        Assert.Equal(new[] { "(-1.00, 1.00, -1.50) blue" }, Board(p));
    }

    [Fact]
    public void MatchAboveTheCentreStepsNeighboursDown()
    {
        Play p = Start(28);
        p.Do("wait 1", Button, "click @MapCell_4_4", "click @MapCell_4_3", "click @MapCell_3_4", Button, "wait 1.5");
        Assert.Equal(new[] { "(-2.00, 1.00, 2.50) green", "(1.00, 1.00, -1.50) red", "(2.00, 1.00, -0.50) red" }, Board(p));
    }

    [Fact]
    public void TappingAChosenCellFreesItsSlot()
    {
        Play p = Start(4);
        p.Do("wait 1", Button, "click @MapCell_2_0", "click @MapCell_2_2", "click @MapCell_2_0", "click @MapCell_0_1");
        Assert.Equal(Color.white, Mark(p, "MapCell_2_0"));
        Assert.Equal(new[] { "gui button (667, 343, 60, 60) \"1\"" }, Gui(p).Where(l => l.StartsWith("gui button")));
        p.Do("click @MapCell_2_4", "click @MapCell_3_0", "click @MapCell_3_2");
        // All three slots are taken, so the fourth tap leaves MapCell_3_2 unmarked.
        Assert.Equal(Color.white, Mark(p, "MapCell_3_2"));
        Assert.Equal(new[] { "gui button (797, 343, 60, 60) \"0\"", "gui button (667, 343, 60, 60) \"1\"",
            "gui button (537, 407, 60, 60) \"2\"", "gui button (1184, 10, 120, 80) \"Place\"" }, Gui(p).Where(l => l.StartsWith("gui button")));
    }
}
