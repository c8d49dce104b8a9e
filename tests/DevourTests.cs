// The Devour board through the devour scene: a level saved as the editor saves it, entered
// by its level button, played by taps, long taps, swipes and the HUD.
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class DevourTests
{
    /// <summary>
    /// HUD button that puts the next slot onto the board.
    /// </summary>
    const string Generate = "UIRoot/ui_battlefield_zone(Clone)/anchor_top_right/btn_generate";

    /// <summary>Saves one level as the editor's Save all does, restarts and presses Battle0. A letter a
    /// cell: . blank, # barrier, O origin bomb, F fatal bomb, P prop (hp 3), 1-6 a pipe of that
    /// type, S a split bomb with its right and left arms, s one saved with no arms list.</summary>
    internal static Play Battle(params string[] rows)
    {
        // mapX is the first row's length and mapY the row count, so all rows must be equally long.
        var level = new BattleFieldData { mapX = rows[0].Length, mapY = rows.Length };
        for (int r = 0; r < rows.Length; r++)
        {
            for (int c = 0; c < rows[r].Length; c++)
            {
                char ch = rows[r][c];
                // SlotType's order: None, OriginBomb, FatalBomb, Blank, Barrier, Pipe, PropBomb, SplitBomb.
                var d = new SlotData { row = r, col = c, hp = 1, slotType = " OF.#5PS".IndexOf(char.IsDigit(ch) ? '5' : char.ToUpper(ch)) };
                if (ch == 'O') d.bombType = 1;
                if (ch == 'P') { d.propType = 1; d.hp = 3; }
                if (char.IsDigit(ch)) d.pipeType = ch - '0';
                // Cell later shows these arms as *0101; 's' leaves splitPiece at its default.
                if (ch == 'S') d.splitPiece = new List<int> { 0, 1, 0, 1 };
                level.allSlots.Add(d);
            }
        }
        var first = new Play("devour");
        // Written after the first start, so the second Play, started on the same dataPath, begins
        // with this one-level list.
        PlayerPrefs.SetString("BattleFieldDatas", JsonMapper.ToJson(new List<BattleFieldData> { level }));
        var p = new Play("devour", first.dataPath);
        // Screen point (200, 680) presses the single level button, Battle0.
        p.Do("seed 1", "click 200 680", "wait 0.1");
        return p;
    }

    /// <summary>What a slot shows, in Battle's letters; a bomb (origin or split) is * and its arms
    /// up, right, down, left.</summary>
    internal static string Cell(Play p, string path)
    {
        Transform s = p.Find(path).transform.Find("SlotSymbol");
        // A slot with no SlotSymbol child is a prop.
        if (s == null) return "P";
        // A bomb's symbol has a Sphere child; arm i is shown when Piece i is active.
        if (s.Find("Sphere") != null) return "*" + string.Concat(Enumerable.Range(0, 4).Select(i => s.Find("Piece" + i).gameObject.activeSelf ? 1 : 0));
        // localEulerAngles.z lies in 0 to 360, so turn is 0 to 3 (360 rounds to 4, and 4 % 4 gives
        // 0).
        int turn = (int)Mathf.Round(s.localEulerAngles.z / 90) % 4;
        // A bend maps turns 0 to 3 onto pipes 2, 1, 4, 3; at 180° that is turn 2, so pipe 4. A
        // straight maps turn 0 to 5 and turn 1 to 6.
        if (s.childCount > 0) return s.GetChild(0).name.StartsWith("Bend") ? "2143"[turn].ToString() : "56"[turn].ToString();
        Renderer r = s.GetComponent<Renderer>();
        // No renderer means a blank; a black material marks a fatal bomb; any other material is a
        // barrier.
        return r == null ? "." : r.sharedMaterial.color == Color.black ? "F" : "#";
    }

    internal static string[] Board(Play p, int rows, int cols)
    {
        // Each row is joined with spaces from Slot_r_c, in column order.
        return Enumerable.Range(0, rows).Select(r => string.Join(" ", Enumerable.Range(0, cols).Select(c => Cell(p, "Zone/Slot_" + r + "_" + c)))).ToArray();
    }

    static Vector3[] Explosions() { return Engine.Scene().Where(g => g.name == "Explosion(Clone)").Select(g => g.transform.position).ToArray(); }

    /// <summary>A fired piece still on the board (the pieces are clones of a bomb's arrows).</summary>
    static bool PieceLeft(Play p) { return p.Find("Zone").transform.Cast<Transform>().Any(t => t.name.StartsWith("Piece")); }

    [Fact]
    public void SelectedLevelLoadsWithBlanksFilledNextSlotAndOverlay()
    {
        var p = Battle("P..", "#O3");
        string[] board = Board(p, 2, 3);
        Assert.Equal("P", board[0].Split(' ')[0]);
        // The barrier, the origin bomb pointing up and pipe 3 stay as saved.
        Assert.Equal("# *1000 3", board[1]);
        // Every saved blank has been filled.
        Assert.DoesNotContain(".", string.Join(" ", board));
        Assert.NotEqual(".", Cell(p, "Zone/NextSlotParent/NextSlot"));
        // The preview sits beside the board, at x 3.25.
        Assert.Equal(new Vector3(3.25f, 0.625f, 0), p.Find("Zone/NextSlotParent/NextSlot").transform.position);
        string gui = string.Join("\n", p.Printed().Split('\n').Where(l => l.StartsWith("gui")));
        // Exactly one HUD label reads "3", matching the saved prop's hp of 3.
        Assert.Single(gui.Split('\n'), l => l.EndsWith("\"3\""));
        Assert.Equal(board.Sum(r => r.Count(ch => ch == 'P')), gui.Split('\n').Count(l => l.EndsWith("\"1\"")));
    }

    [Fact]
    public void SwipeTurnsRowOrColumnAmongMovableSlotsOriginBombsStay()
    {
        var p = Battle("1O2#", "3456", "F#P5");
        p.Do("drag @Zone/Slot_0_0 @Zone/Slot_0_2");
        // A swipe turns the movable slots by one step in its direction, whatever its length: row 0
        // holds 1, 2, # around the fixed origin bomb and becomes #, 1, 2.
        Assert.Equal(new[] { "# *1000 1 2", "3 4 5 6", "F # P 5" }, Board(p, 3, 4));
        p.Do("drag @Zone/Slot_2_1 @Zone/Slot_0_1");
        // Column 1 has only two movable slots, so dragging up swaps 4 and #.
        Assert.Equal(new[] { "# *1000 1 2", "3 # 5 6", "F 4 P 5" }, Board(p, 3, 4));
        p.Do("drag @Zone/Slot_0_3 @Zone/Slot_2_3", "drag @Zone/Slot_1_3 @Zone/Slot_1_1");
        // Column 3 turns down (2, 6, 5 become 5, 2, 6); row 1 then turns left by one (3, #, 5, 2
        // become #, 5, 2, 3).
        Assert.Equal(new[] { "# *1000 1 5", "# 5 2 3", "F 4 P 6" }, Board(p, 3, 4));
        // Slot names and positions stay fixed: column 3 sits at x 1.875 and row 2 at y -1.25, with
        // 1.25 between cells.
        Assert.Equal(new Vector3(1.875f, -1.25f, 0), p.Find("Zone/Slot_2_3").transform.position);
    }

    [Fact]
    public void TapTurnsOriginBombPipeAndSplitArms()
    {
        var p = Battle("O4#", "6S1");
        foreach (string at in new[] { "0_0", "0_1", "1_0", "1_1", "1_2" }) p.Do("click @Zone/Slot_" + at);
        // One tap each: the origin bomb turns up to right, bend 4 becomes 1, straight 6 becomes 5,
        // the split bomb *0101 becomes *1010, and bend 1 becomes 2.
        Assert.Equal(new[] { "*0100 1 #", "5 *1010 2" }, Board(p, 2, 3));
        p.Do("click @Zone/Slot_0_0", "click @Zone/Slot_0_0", "click @Zone/Slot_0_0", "click @Zone/Slot_1_0");
        // Three more taps bring the origin bomb back to up after a full four-step cycle; another
        // tap turns 5 back into 6.
        Assert.Equal(new[] { "*1000 1 #", "6 *1010 2" }, Board(p, 2, 3));
    }

    [Fact]
    public void LongTapFiresAPieceThroughPropPipeAndSplitBomb()
    {
        var p = Battle("3F#O", "OP4#", "##SF");
        // The tap points the bomb right before the hold fires it; after 0.2 s its right arm's
        // piece is at the prop's x, in front at z -2.
        p.Do("click @Zone/Slot_1_0", "hold @Zone/Slot_1_0 1", "wait 0.2");
        Assert.Equal(new Vector3(-0.625f, 0, -2), p.Find("Zone/Piece1(Clone)").transform.position);
        p.Do("wait 2");
        // Traced: the piece passes the prop at 1_1, enters pipe 4 going right and is turned down,
        // then opens the split bomb at 2_2. Its right arm destroys the fatal bomb at 2_3, while
        // the barrier at 2_1 stays.
        Assert.Equal(new[] { "3 F # *1000", ". . 4 #", "# # . ." }, Board(p, 3, 4));
        // Explosions at the origin bomb, the prop, the split bomb and the fatal bomb.
        Assert.Equal(new[] { new Vector3(-1.875f, 0, 0), new Vector3(-0.625f, 0, 0), new Vector3(0.625f, -1.25f, 0), new Vector3(1.875f, -1.25f, 0) }, Explosions());
        Assert.False(PieceLeft(p));

        p = Battle("Os");
        p.Do("click @Zone/Slot_0_0", "hold @Zone/Slot_0_0 1", "wait 1");
        // A split bomb saved without arms still clears, and no exception is printed.
        Assert.Equal(new[] { ". ." }, Board(p, 1, 2));
        Assert.DoesNotContain(p.lines, l => l.StartsWith("exception"));
    }

    [Fact]
    public void GenerateUsesNextSlotOnlyOnABlankAndDevourHelpersWork()
    {
        var p = Battle("O#", "#O");
        GameObject next = p.Find("Zone/NextSlotParent/NextSlot");
        string shown = Cell(p, "Zone/NextSlotParent/NextSlot");
        p.Do("press " + Generate, "wait 0.1");
        // With no blank on the board, Generate changes nothing and keeps the same preview object.
        Assert.Equal(new[] { "*1000 #", "# *1000" }, Board(p, 2, 2));
        Assert.Same(next, p.Find("Zone/NextSlotParent/NextSlot"));

        // Firing 0_0 upward clears it, so the next Generate places the previewed slot there and
        // makes a new preview.
        p.Do("hold @Zone/Slot_0_0 1", "wait 0.6", "press " + Generate, "wait 0.1");
        Assert.Equal(shown, Cell(p, "Zone/Slot_0_0"));
        Assert.NotSame(next, p.Find("Zone/NextSlotParent/NextSlot"));

        p.Do("hold @Zone/Slot_1_1 1", "wait 0.6");
        Assert.Equal(".", Cell(p, "Zone/Slot_1_1"));
        p.Do("send Devour GenOriginBombSlot");
        // The message fills the blank with an origin bomb pointing up.
        Assert.Equal("*1000", Cell(p, "Zone/Slot_1_1"));

        int fired = 0;
        Devour.instance.FireDelayBomb(() => fired++);
        p.Do("wait 0.96");
        Assert.Equal(0, fired);
        p.Do("wait 0.06");
        // The callback runs once, between 0.96 s and 1.02 s.
        Assert.Equal(1, fired);

        List<Vector3> ring = Devour.instance.GetCirclePoints(new Vector3(1, 2, 5), 2);
        // 20 or 21 points, as floating-point steps can add one at the end.
        Assert.InRange(ring.Count, 20, 21);
        Assert.All(ring, v => Assert.Equal(2f, Vector2.Distance(new Vector2(v.x, v.y), new Vector2(1, 2)), 3));
        // z is -2 whatever the centre's z; the first point lies at angle 0, 2 along +x.
        Assert.All(ring, v => Assert.Equal(-2f, v.z));
        Assert.Equal(new Vector3(3, 2, -2), ring[0]);
    }

    [Fact]
    public void PieceEndsAtARefusingPipeAClosedSplitBombTheEdgeAndChainsThroughOriginBombs()
    {
        var p = Battle("6#P#", "O#O#", "OOS#");
        // Traced: 2_0 fires up into 1_0, which chains up to pipe 6 at 0_0; the pipe turns nothing
        // coming up, so it stays. 1_2 then fires up into the prop. 2_1, turned right, fires into
        // the split bomb, which remains.
        p.Do("hold @Zone/Slot_2_0 1", "wait 1", "hold @Zone/Slot_1_2 1", "wait 1", "click @Zone/Slot_2_1", "hold @Zone/Slot_2_1 1", "wait 1");
        Assert.Equal(new[] { "6 # . #", ". # . #", ". . *0101 #" }, Board(p, 3, 4));
        Vector3[] at = Explosions();
        Assert.Equal(6, at.Length);
        // An explosion still happens at 0_0, where the pipe stays, but none at the split bomb's
        // 2_2.
        Assert.Contains(new Vector3(-1.875f, 1.25f, 0), at);
        Assert.DoesNotContain(new Vector3(0.625f, -1.25f, 0), at);
        Assert.False(PieceLeft(p));
    }

    [Fact]
    public void PipeTurnsOnlyAPieceComingInThroughAnOpenEnd()
    {
        new Play("devour");
        string Turns(BombType dir)
        {
            return string.Join(" ", Enumerable.Range(1, 6).Select(t =>
            {
                var a = new AttackData(new GameObject("piece"));
                a.SetBombPieceDir(dir);
                // Each pipe type gets a fresh piece; "-" means HandlePipe returned false,
                // otherwise the piece's new direction is shown.
                return a.HandlePipe((PipeType)t) ? a.attackDir.ToString() : "-";
            }));
        }
        // Going up, only the bends 3 and 4 take the piece; in all four rows the straights 5 and 6
        // take none.
        Assert.Equal("- - Right Left - -", Turns(BombType.Up));
        Assert.Equal("Left Right - - - -", Turns(BombType.Down));
        Assert.Equal("- Up Down - - -", Turns(BombType.Left));
        Assert.Equal("Up - - Down - -", Turns(BombType.Right));
    }
}
