// The car game played through the example's jet scene: one test per job, then its rules.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JetTests
{
    const string Ready = "Canvas/UIReady/", Fight = "Canvas/UIFighting/", Result = "Canvas/UIResult/";
    const string Board = "JetManager/Root/", Car = Board + "Jet(Clone)";
    /// <summary>
    /// Leading text of the built-in notice.
    /// </summary>
    const string Default = "两步成为老司机";

    static int FreePort()
    {
        // Port 0 lets the OS pick a free port; the listener is stopped at once, so nothing listens
        // there afterwards.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>The jet scene; the notice is fetched from url, else from a port where nothing listens.</summary>
    static Play Jet(string url = null, string dataPath = null)
    {
        // The notice URL is passed in through JET_URL; with none given, it points at a free port,
        // so the fetch fails.
        Environment.SetEnvironmentVariable("JET_URL", url ?? "http://127.0.0.1:" + FreePort() + "/");
        return new Play("jet", dataPath);
    }

    static string Text(Play p, string path) { return p.Find(path).GetComponent<Text>().text; }

    static JetManager Game { get { return JetManager.instance; } }

    /// <summary>Plays on until the first crash (within 0.1 s of it).</summary>
    static string UntilCrash(Play p)
    {
        string said = "";
        // At most 300 waits of 0.1 s, 30 s in all; the loop stops as soon as the state leaves
        // Fight, and that state must then be Die.
        for (int i = 0; i < 300 && Game.gameState == GameState.Fight; i++) said += p.Do("wait 0.1");
        Assert.Equal(GameState.Die, Game.gameState);
        return said;
    }

    /// <summary>
    /// Brings the difference into -180 to 180: expected 0 and actual 359.995 give (359.995 + 540) %
    /// 360 - 180 = -0.005, within 0.01.
    /// </summary>
    static void Angle(float expected, Transform t) { Assert.True(Math.Abs(((t.eulerAngles.z - expected) % 360 + 540) % 360 - 180) < 0.01f); }

    [Fact]
    public void ReadyScreenShowsTheServersNoticeElseTheKeptOneElseTheDefault()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "新赛道开放");
        int port = FreePort();
        var start = new ProcessStartInfo("dotnet", "NoticeServer.dll " + port + " " + file)
        { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
        Process server = Process.Start(start);
        Play p;
        try
        {
            // Reading the server's first line waits until it listens.
            Assert.StartsWith("listening", server.StandardOutput.ReadLine());
            p = Jet("http://127.0.0.1:" + port + "/");
        }
        finally
        {
            // The server is killed in finally, even when an assert fails, and before any assert on
            // p, so the notice must already have been fetched during startup.
            server.Kill();
            server.WaitForExit();
        }
        Assert.Equal("新赛道开放", Text(p, Ready + "TextInstruction"));

        Play kept = Jet(null, p.dataPath);
        // Same data path, no server: the kept notice is shown.
        Assert.Equal("新赛道开放", Text(kept, Ready + "TextInstruction"));
        kept.Do("press " + Ready + "BtnInstruction");
        // The instruction button swaps in the built-in text.
        Assert.StartsWith(Default, Text(kept, Ready + "TextInstruction"));

        // A fresh data path with no server shows the built-in text.
        Assert.StartsWith(Default, Text(Jet(), Ready + "TextInstruction"));
    }

    [Fact]
    public void RacingDrivesOneCarOnTheBoardAndSpeedsItUpEvery15s()
    {
        var p = Jet();
        string shown = p.Do("seed 8", "press " + Ready + "BtnRacing", "wait 1", "print");
        // 35 cells, 5 columns by 7 rows.
        Assert.Equal(35, shown.Split('\n').Count(l => l.StartsWith("    Cell_")));
        Assert.Equal(10, shown.Split('\n').Count(l => l.Contains("PropStraight(Clone)") || l.Contains("PropBend(Clone)")));
        Assert.Contains("vectorline Grid: 28 points", shown);
        Assert.Contains(">14.0</color></size></i></b> 秒后加速", shown);
        Assert.Contains("<size=180>45</size>", shown);
        Assert.False(p.Find(Fight + "SymbolCars").activeSelf);

        // The car keeps to a row or column line; it leaves the ring for the grid.
        bool ring = false, grid = false;
        for (int i = 0; i < 26; i++)
        {
            p.Do("wait 0.5");
            Vector3 at = p.Find(Car).transform.position;
            // Cells are 2 apart, with column 0 at x -4 and row 0 at y -8; (0, -2) gives column 2,
            // row 3.
            float col = (at.x + 4) / 2, row = (at.y + 8) / 2;
            Assert.True(Mathf.Abs(col - Mathf.Round(col)) < 0.01f || Mathf.Abs(row - Mathf.Round(row)) < 0.01f);
            // Inside the 5×7 grid, with half a cell of margin; outside it is the ring.
            bool inside = col > -0.5f && col < 4.5f && row > -0.5f && row < 6.5f;
            ring |= !inside;
            grid |= inside;
        }
        Assert.True(ring && grid);
        // 1 + 13 + 1.2 s passes the 15 s mark, so the speed-up sounds.
        string later = p.Do("wait 1.2");
        Assert.Contains("audio: JetManager plays SpeedUp", later);
        Assert.Equal("<b><i><size=180>51</size></i></b>", Text(p, Fight + "TextBalance"));
        Assert.Single(Game.allJets);
    }

    [Fact]
    public void ChallengeAddsACarEvery10sAndHoldingACarPausesIt()
    {
        var p = Jet();
        p.Do("seed 9", "press " + Ready + "BtnChallenge", "wait 10.2");
        // After 10.2 s a second car has joined.
        Assert.Equal(2, Game.allJets.Count);
        Assert.Equal("<b><i><size=180>2</size></i></b>", Text(p, Fight + "TextBalance"));
        Assert.True(p.Find(Fight + "SymbolCars").activeSelf);

        Transform car = p.Find(Car).transform;
        Vector3 before = car.position;
        Assert.DoesNotContain("Click", p.Do("hold @" + Car + " 1"));  // the car's box is hit before the cell under it
        // Held for 1 s, the car moves less than 0.1; after release it moves on.
        Assert.True(Vector3.Distance(before, car.position) < 0.1f);
        p.Do("wait 0.5");
        Assert.True(Vector3.Distance(before, car.position) > 0.5f);
    }

    [Fact]
    public void ClickingACellTurnsItsPieceWithTheClickSound()
    {
        var p = Jet();
        p.Do("seed 1", "press " + Ready + "BtnRacing", "wait 0.5");
        Transform straight = p.Find(Board + "Cell_1_1/PropStraight(Clone)").transform;
        Transform bend = p.Find(Board + "Cell_2_2/PropBend(Clone)").transform;
        float s = straight.eulerAngles.z, b = bend.eulerAngles.z;
        Assert.Contains("audio: JetManager plays Click", p.Do("click @" + Board + "Cell_1_1"));
        // A straight gains 90°, wrapped modulo 180.
        Angle((s + 90) % 180, straight);
        Assert.Contains("audio: JetManager plays Click", p.Do("click @" + Board + "Cell_2_2"));
        // A bend loses 90°.
        Angle(b - 90, bend);
    }

    [Fact]
    public void ACrashStopsEveryCarAndTheResultTypesTheScore()
    {
        var p = Jet();
        p.Do("seed 2", "press " + Ready + "BtnRacing");
        Assert.Contains("audio: Sound1 plays Crash", UntilCrash(p));
        // The crash leaves one Fork on the board.
        Assert.Single(Game.root.GetComponentsInChildren<Transform>(), t => t.name == "Fork(Clone)");
        Vector3 at = p.Find(Car).transform.position;
        p.Do("wait 2.3");
        // 2.3 s after the crash the car is still where it stopped.
        Assert.Equal(at, p.Find(Car).transform.position);
        Assert.False(p.Find(Result).activeSelf);
        p.Do("wait 1.2");
        // The result panel appears between 2.3 s and 3.5 s after the crash.
        Assert.True(p.Find(Result).activeSelf);
        Assert.Equal("狂飙型老司机", Text(p, Result + "BgResult/TextTitle"));
        // Again stays disabled until the result finishes, when ResultEnd plays 1.3 s later.
        Assert.False(p.Find(Result + "BtnAgain").GetComponent<Button>().enabled);
        Assert.Contains("audio: UIResult plays ResultEnd", p.Do("wait 1.3"));
        Assert.Contains(">45</color></size></i></b> km/h", Text(p, Result + "BgResult/TextScore"));
        Assert.True(p.Find(Result + "BtnShare").GetComponent<Button>().enabled);
    }

    [Fact]
    public void AgainReplaysTheModeOnACleanBoardAndReturnGoesToTheReadyScreen()
    {
        var p = Jet();
        p.Do("seed 1", "press " + Ready + "BtnChallenge");
        UntilCrash(p);
        p.Do("wait 5");
        Assert.Contains("辆车", Text(p, Result + "BgResult/TextScore"));
        string board = p.Do("press " + Result + "BtnAgain", "wait 0.1", "print " + Board);
        // Again rebuilds a board with no fork and 35 cells, in the same mode.
        Assert.DoesNotContain("Fork", board);
        Assert.Equal(35, board.Split('\n').Count(l => l.StartsWith("  Cell_")));
        Assert.Equal(GameMode.Challenge, Game.gameMode);
        Assert.True(p.Find(Fight).activeSelf);

        UntilCrash(p);
        p.Do("wait 5", "press " + Result + "BtnReturn");
        Assert.True(p.Find(Ready).activeSelf);
        // Return empties the board, and the grid line drops to 0 points.
        Assert.Equal(0, Game.root.transform.childCount);
        Assert.Contains("vectorline Grid: 0 points", p.Printed());
    }

    [Fact]
    public void ShareWritesTheResultRectAsAPngAndHandsItOn()
    {
        var p = Jet();
        p.Do("seed 2", "press " + Ready + "BtnRacing");
        UntilCrash(p);
        string said = p.Do("wait 5", "press " + Result + "BtnShare");
        string png = Path.Combine(p.dataPath, "Shot4Share.png");
        Assert.Contains("share: text \"速度飙到45km/h，才叫老司机！\", title \"我是老司机\", image " + png + " (exists)", said);
        byte[] bytes = File.ReadAllBytes(png);
        // The first four bytes of a PNG's signature.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, bytes.Take(4));
        // Width and height are the big-endian IHDR fields at bytes 16 and 20: 600 by 400.
        Assert.Equal(600, bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19]);
        Assert.Equal(400, bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23]);
        Assert.False(p.Find(Result + "ScreenShotTips").activeSelf);
    }

    [Fact]
    public void CarEventsPlayTheirClipsPingFpsShowsTheRateAndEscapeQuits()
    {
        var p = Jet();
        p.Do("press " + Ready + "BtnRacing");
        Assert.Contains("audio: Sound2 plays SpeedUp", p.Do("send " + Car + " PlaySoundPassFast"));
        Assert.Contains("audio: Sound1 plays Click", p.Do("send " + Car + " PlaySoundClick"));
        // The FPS button shows 50.
        Assert.Contains("gui button (80, 650, 200, 100) \"50\"", p.Do("wait 1", "print"));
        p.Do("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ABendCyclesItsFourShapes()
    {
        var p = Jet();
        p.Do("seed 1", "press " + Ready + "BtnRacing");
        var bend = (JetPropBend)p.Find(Board + "Cell_2_2").GetComponent<JetCellUtil>().cell.jetProp;
        string[] order = { "1001", "0101", "0110", "1010" };
        // Finds the bend's current shape in the cycle.
        int at = Array.IndexOf(order, string.Concat(bend.propDir));
        for (int i = 1; i <= 4; i++)
        {
            p.Do("click @" + Board + "Cell_2_2");
            // Each click moves one step along the cycle; four clicks return to the start.
            Assert.Equal(order[(at + i) % 4], string.Concat(bend.propDir));
        }
    }

    [Fact]
    public void RacingSpeedStopsAtItsFloorAndItsCarCannotBeHeld()
    {
        var p = Jet();
        p.Do("seed 8", "press " + Ready + "BtnRacing");
        // In Racing the car's collider is off, so it cannot be held.
        Assert.False(p.Find(Car).GetComponent<Collider>().enabled);
        JetController car = Game.allJets[0];
        Assert.Equal(0.8f, car.speed);
        car.speed = 0.15f;
        // Puts the timer just short of 15 s, so the next step speeds up.
        Game.currentInterval = 14.99f;
        Assert.Contains("SpeedUp", p.Do("wait 0.04"));
        // The speed drops from 0.15 to the floor of 0.1.
        Assert.Equal(0.1f, car.speed);
        Game.currentInterval = 14.99f;
        p.Do("wait 0.04");
        // Another speed-up leaves it at 0.1.
        Assert.Equal(0.1f, car.speed);
    }
}
