// The enemy AI and the steering vehicles and A* agent through the ai scene.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AiTests
{
    /// <summary>
    /// Name Unity gives a spawned bullet, so Find(B) is non-null exactly while at least one bullet
    /// is in the scene.
    /// </summary>
    const string B = "Bullet(Clone)";
    /// <summary>
    /// Text Unity's Color gives for opaque pure red, matched against the printed sight-line
    /// entries.
    /// </summary>
    const string Red = "RGBA(1.000, 0.000, 0.000, 1.000)";

    static Vector3 At(Play p, string path) { return p.Find(path).transform.position; }

    /// <summary>
    /// Formats with the invariant culture, so each coordinate keeps '.' as its decimal mark and the
    /// command's space-separated fields stay the same under any locale.
    /// </summary>
    static string Place(string path, Vector3 v) { return FormattableString.Invariant($"place {path} {v.x} {v.y} {v.z}"); }

    /// <summary>Runs frame by frame until done (given what was printed so far) or seconds pass.</summary>
    static string Until(Play p, Func<string, bool> done, float seconds = 3)
    {
        // Collects everything printed so far; done gets this text, though some callers ignore it
        // and test scene state instead.
        string all = "";
        // The test runs before each 0.02 s step, so a condition already true costs no wait; with
        // the default 3 s this is about 150 steps at most.
        for (float t = 0; t < seconds && !done(all); t += 0.02f) all += p.Do("wait 0.02") + "\n";
        return all;
    }

    /// <summary>The ai scene with Enemy2 put far behind its route, beyond what Enemy and the player do.</summary>
    static Play OneEnemy()
    {
        var p = new Play("ai");
        // Moves Enemy2 far down the z axis so its sight and bullets stay out of tests that watch
        // Enemy alone.
        p.Do("place Enemy2 -5 1 -200");
        return p;
    }

    /// <summary>
    /// Counts lines that contain part, not occurrences: a line holding part twice still counts
    /// once.
    /// </summary>
    static int Count(string s, string part) { return s.Split('\n').Count(l => l.Contains(part)); }

    static float Spread(Play p, params string[] cars)
    {
        // Sums the distance over every ordered pair, so each pair counts twice and a car's
        // distance to itself adds 0; three cars 1, 1 and 2 apart give 2*(1+1+2) = 8.
        return cars.Sum(a => cars.Sum(b => Vector3.Distance(At(p, a), At(p, b))));
    }

    // ---- enemy AI ----

    [Fact]
    public void EnemyPatrolsChasesAttacksAndPatrolsAgain()
    {
        var p = OneEnemy();
        p.Do("seed 1");
        // Allows up to 8 s for the first patrol arrival; the enemy must then stand within 1.6 of
        // Point2.
        Until(p, s => s.Contains("log: Reached to the destination point"), 8);
        Assert.InRange(Vector3.Distance(At(p, "Enemy"), At(p, "Waypoints/Point2")), 0, 1.6f);

        Vector3 e = At(p, "Enemy");
        // Puts the player 12 units along -x from the enemy; one short wait is enough for the chase
        // switch to be logged.
        Assert.Contains("log: Switch to Chase State", p.Do(Place("Player", e + new Vector3(-12, 0, 0)), "wait 0.04"));
        // Runs until a bullet exists; the attack switch must appear in the text printed meanwhile.
        string attack = Until(p, s => p.Find(B) != null);
        Assert.Contains("log: Switch to Attack State", attack);

        e = At(p, "Enemy");
        Assert.Contains("log: Switch to Chase State", p.Do(Place("Player", e + new Vector3(-12, 0, 0)), "wait 0.04"));
        // Sending the player to (40, 1, 0) takes it out of sight, so the enemy drops back to
        // patrol and, within 12 s, reaches a point and computes the next one.
        Assert.Contains("log: Switch to Patrol State", p.Do("place Player 40 1 0", "wait 0.04"));
        Assert.Contains("calculating the next point", Until(p, s => s.Contains("log: Reached"), 12));
    }

    [Fact]
    public void BulletFliesHitsAndTwoHitsFromEnemy2KillEnemyInTheirWay()
    {
        var p = new Play("ai");
        AIController enemy = p.Find("Enemy").GetComponent<AIController>();
        p.Do("seed 1", "place Player -5 1 1");   // ahead of Enemy, which stands between it and Enemy2
        Until(p, s => p.Find(B) != null);
        Vector3 from = At(p, B), ahead = p.Find("Enemy").transform.forward;
        p.Do("wait 0.06");
        // Over 0.06 s the bullet must move more than 0.5 along Enemy's facing, which is more than
        // about 8.3 units a second.
        Assert.True(Vector3.Dot(At(p, B) - from, ahead) > 0.5f);

        // The first hit takes health from 100 to 50 and must not kill; the second, within 1.5 s,
        // brings it to 0 or less and logs the Dead state.
        Assert.DoesNotContain("Dead", Until(p, s => enemy.health < 100));
        Assert.Equal(50, enemy.health);
        Assert.Contains("log: Switch to Dead State", Until(p, s => enemy.health <= 0, 1.5f));

        // Enemy stops and shoots no more; Enemy2 goes on shooting.
        Vector3 dead = At(p, "Enemy");
        var seen = new System.Collections.Generic.HashSet<Bullet>();
        Until(p, s =>
        {
            // HashSet.Add returns true only the first time, so each bullet is checked once, on the
            // step it first appears; every new bullet must sit at Enemy2's spawn point.
            foreach (Bullet b in Engine.Active<Bullet>().Where(seen.Add))
                Assert.Equal(At(p, "Enemy2/SpawnPoint"), b.transform.position);
            // Returning false keeps the loop going for the whole 2 s.
            return false;
        }, 2);
        Assert.NotEmpty(seen);
        Assert.Equal(dead, At(p, "Enemy"));
    }

    [Fact]
    public void SightLineShowsThePlayerUnlessAWallStandsBetween()
    {
        var p = OneEnemy();
        p.Do("seed 1", "wait 1");
        // Ten red lines to the player's spot at (40, 1, 0) over 0.2 s.
        Assert.Equal(10, Count(p.Do("wait 0.2"), "to (40.00, 1.00, 0.00) " + Red));
        // A wall 5 units along +x from the enemy blocks the line to the player, so no line at all
        // is printed.
        p.Do(Place("Wall", At(p, "Enemy") + new Vector3(5, 0, 0)));
        Assert.DoesNotContain("line:", p.Do("wait 0.2"));
        // With the wall moved well away, the ten lines come back.
        Assert.Equal(10, Count(p.Do("place Wall 0 1 -40", "wait 0.2"), "to (40.00, 1.00, 0.00) " + Red));
    }

    [Fact]
    public void MissedBulletLastsItsLifeTime()
    {
        var p = OneEnemy();
        p.Do("seed 1", Place("Player", At(p, "Enemy") + new Vector3(10, 0, 0)));
        Until(p, s => p.Find(B) != null);
        // At 2.9 s the bullet must still exist and by 3.1 s it must be gone, which bounds its
        // lifetime.
        p.Do("place Player -30 1 30", "wait 2.9");  // out of the bullet's way and out of reach
        Assert.NotNull(p.Find(B));
        p.Do("wait 0.2");
        Assert.Null(p.Find(B));
    }

    [Fact]
    public void SensorSeesOnlyWithinHalfAngleAndViewDistance()
    {
        var p = OneEnemy();
        p.Do("seed 1", "wait 1");
        // ±40° at 20 units is seen while 50° and 180° are not, and 95 units straight ahead is seen
        // while 105 is not; this puts the half angle between 40° and 50° and the view distance
        // between 95 and 105.
        foreach ((float angle, float far, bool seen) in new[] { (40f, 20f, true), (-40f, 20f, true), (50f, 20f, false), (180f, 20f, false), (0f, 95f, true), (0f, 105f, false) })
        {
            // Read again on each pass because the enemy turns toward the player while chasing.
            Transform e = p.Find("Enemy").transform;
            string s = p.Do(Place("Player", e.position + Quaternion.Euler(0, angle, 0) * e.forward * far), "wait 0.04");
            Assert.True(seen == s.Contains("line:"), angle + " " + far);
        }
    }

    // ---- steering vehicles and A* agent ----

    [Fact]
    public void SeekArrivesFleeRunsWithinFearPursuitAndEvadeLookAhead()
    {
        var p = new Play("ai");
        p.Do("seed 1", "wait 0.4");
        foreach (string car in new[] { "Pursuer", "Evader" })
        {
            // Its heading crosses the Runner's row ahead of the Runner (the pursuer toward, the evader from).
            Transform c = p.Find(car).transform;
            // Extends the heading in the xz plane to z = 100: x + (dx/dz)(100 - z); at (0, 0, 80)
            // heading (1, 0, 1) this gives 20. forward.z must not be 0.
            float crossing = c.position.x + c.forward.x / c.forward.z * (100 - c.position.z);
            // The crossing must lie more than 0.5 beyond the Runner's x.
            Assert.True(crossing > At(p, "Runner").x + 0.5f, car);
        }
        Assert.Equal(new Vector3(-40, 0, 60), At(p, "FleeCar"));   // Threat 15 away, fearDistance 10
        // Threat moves to 5 units from FleeCar, inside fearDistance 10, so within 1 s the car has
        // fled below z 59.
        p.Do("place Threat -40 0 65", "wait 1");
        Assert.True(At(p, "FleeCar").z < 59);
        p.Do("wait 7");
        // After 7.4 s or more in total, the seeker rests within 0.5 of its goal.
        Assert.InRange(Vector3.Distance(At(p, "SeekCar"), At(p, "SeekGoal")), 0, 0.5f);
    }

    [Fact]
    public void CohesionDrawsTogetherSeparationSpreadsApart()
    {
        var p = new Play("ai");
        // Baselines are taken before any time passes.
        float flock = Spread(p, "Flock1", "Flock2", "Flock3"), crowd = Spread(p, "Crowd1", "Crowd2");
        p.Do("seed 1", "wait 0.5");
        // The flock's pair sum falls by more than 2; the two crowd cars, counted twice, move more
        // than 0.1 further apart.
        Assert.True(Spread(p, "Flock1", "Flock2", "Flock3") < flock - 2);
        Assert.True(Spread(p, "Crowd1", "Crowd2") > crowd + 0.2f);
    }

    [Fact]
    public void AgentWalksToAnEndPointThenAsksForANewPath()
    {
        var p = new Play("ai");
        p.Do("seed 1");
        Vector3 start = At(p, "Agent");
        Vector3[] ends = { At(p, "AgentGoals/EndA"), At(p, "AgentGoals/EndB"), At(p, "AgentGoals/EndC") };
        AstarAI agent = p.Find("Agent").GetComponent<AstarAI>();
        agent.enabled = false;
        agent.enabled = true;   // switched off and on again, it still takes its new paths
        // Waits up to 15 s for the agent to report that it reached an end.
        Until(p, s => s.Contains("End of Path Reached"), 15);
        Vector3 arrived = At(p, "Agent");
        // Single throws unless exactly one end lies within 3.1, so the ends must stand further
        // apart than that.
        Vector3 reached = ends.Single(e => Vector3.Distance(e, arrived) < 3.1f);
        // The agent came almost straight from its start: under 2° off the line to the end it
        // reached.
        Assert.InRange(Vector3.Angle(arrived - start, reached - start), 0, 2);
        // Within 1 s after arriving, the agent logs a path request whose printed result is False.
        Assert.Contains("log: Find the path False", Until(p, s => s.Contains("Find the path"), 1));
        p.Do("wait 3");
        Vector3 step = At(p, "Agent") - arrived;
        Assert.True(step.magnitude > 1);
        // After 3 s it has moved more than 1 and is heading, within 5°, toward a different end.
        Assert.Contains(ends, e => e != reached && Vector3.Angle(step, e - arrived) < 5);
    }

    // ---- rules the jobs rest on ----

    [Fact]
    public void FleeMeasuresOnTheGroundAndRadarFollowsMoves()
    {
        var p = new Play("ai");
        p.Do("seed 1", "place Threat -35 12 60", "wait 1");   // 12 up, 5 across: flees though 13 away
        // Starting from x -40, it must have moved below -40.3: 13 apart in space but only 5 on the
        // ground, inside 10.
        Assert.True(At(p, "FleeCar").x < -40.3f);

        p.Do("place Crowd2 31 0 95", "wait 0.4");               // beyond Crowd1's radar: no push, same speed
        Vector3 a = At(p, "Crowd1");
        p.Do("wait 0.5");
        Vector3 b = At(p, "Crowd1");
        p.Do("wait 0.5");
        // Equal to four decimals: two consecutive 0.5 s spans cover the same distance, so no push
        // changes its speed.
        Assert.Equal((b - a).magnitude, (At(p, "Crowd1") - b).magnitude, 4);
        p.Do(Place("Crowd2", At(p, "Crowd1") + new Vector3(1, 0, 0)), "wait 0.4");  // back in: pushed again
        a = At(p, "Crowd1");
        p.Do("wait 0.5");
        b = At(p, "Crowd1");
        p.Do("wait 0.5");
        // With Crowd2 only 1 unit away, the later span is longer by more than 0.01.
        Assert.True((At(p, "Crowd1") - b).magnitude > (b - a).magnitude + 0.01f);
    }
}
