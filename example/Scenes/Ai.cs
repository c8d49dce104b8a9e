// The ai scene: a camera over the ground, the Player with its sight trigger, the TriggerSystemManager,
// the Enemy and Enemy2 that patrol four waypoints and shoot the Bullet prefab, a Wall to hide behind, the steering
// vehicles (seek, flee, pursuit, evade, cohesion, separation) north of the enemy's ground, and the A*
// Agent with its end points south-west of it.
using UnityEngine;
using Pathfinding;

public static partial class Scenes
{
    static void Ai()
    {
        GameObject bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<Rigidbody>();
        Add<SphereCollider>(bullet).radius = 0.2f;
        bullet.AddComponent<Bullet>();

        Open("Ai", () =>
        {
            MainCamera(0, 100, 20, 60).transform.eulerAngles = new Vector3(90, 0, 0);
            Obj("TriggerSystem").AddComponent<TriggerSystemManager>();

            // The player, moved by the host with `place`; its box reaches the sight ray (enemy y + 1).
            GameObject player = Obj("Player", null, 40, 1, 0);
            player.tag = "Player";
            Add<BoxCollider>(player).size = new Vector3(1, 3, 1);
            player.AddComponent<SightTrigger>();

            // Patrolled in this order.
            GameObject route = Obj("Waypoints");
            float[] xz = { -5, -5, 5, -5, 5, 5, -5, 5 };
            for (int i = 0; i < 4; i++) Obj("Point" + (i + 1), route, xz[2 * i], 1, xz[2 * i + 1]).tag = "Waypoint";

            // Two enemies built alike on the same route, Enemy2 four behind Enemy: its shots at a
            // player ahead of Enemy meet Enemy.
            foreach ((string name, float z) in new[] { ("Enemy", -5f), ("Enemy2", -9f) })
            {
                GameObject enemy = Obj(name, null, -5, 1, z);
                enemy.AddComponent<CharacterController>();
                GameObject spawn = Obj("SpawnPoint", enemy, 0, 0, 1.5f);
                Add<AIController>(enemy, "bullet", bullet, "bulletSpawnPoint", spawn.transform);
                Add<SightSensor>(enemy, "fieldOfView", 45f, "viewDistance", 100f);
            }

            // Out of the way until placed between the enemy and the player.
            Add<BoxCollider>(Obj("Wall", null, 0, 1, -40)).size = new Vector3(1, 4, 6);

            // Seek, flee (its Threat 15 away, beyond fearDistance 10).
            Steer<SteeringForSeek>(Car("SeekCar", -40, 40), "target", Obj("SeekGoal", null, -30, 0, 40));
            Steer<SteeringForFlee>(Car("FleeCar", -40, 60), "target", Obj("Threat", null, -40, 0, 75), "fearDistance", 10f);

            // A Runner keeping its speed east, a Pursuer south of it and an Evader north of it.
            GameObject runner = Car("Runner", -10, 100);
            runner.GetComponent<Vehicle>().velocity = new Vector3(2, 0, 0);
            Steer<SteeringForPursuit>(Car("Pursuer", -10, 90), "target", runner);
            Steer<SteeringForEvade>(Car("Evader", -10, 110), "target", runner);

            // Three that draw together, two that spread apart; each group beyond the other's radar.
            foreach ((string name, float x, float z) in new[] { ("Flock1", 30f, 40f), ("Flock2", 36f, 40f), ("Flock3", 33f, 45f) })
                Steer<SteeringForCohesion>(Car(name, x, z, true));
            foreach ((string name, float x, float z) in new[] { ("Crowd1", 30f, 70f), ("Crowd2", 31f, 70f) })
                Steer<SteeringForSeparation>(Car(name, x, z, true));

            // The A* agent picks one of the three end points under AgentGoals each time a path ends.
            GameObject goals = Obj("AgentGoals", null, -30, 1, -30);
            Obj("EndA", goals, -10, 0, -10);
            Obj("EndB", goals, 10, 0, -10);
            Obj("EndC", goals, 0, 0, 10);
            GameObject agent = Obj("Agent", null, -40, 1, -20);
            agent.AddComponent<Seeker>();
            agent.AddComponent<CharacterController>();
            Add<AstarAI>(agent, "targetTransform", goals.transform);
        });
    }

    /// <summary>A vehicle at (x, 0, z), top speed 5; with a radar of radius 10 when asked.</summary>
    static GameObject Car(string name, float x, float z, bool radar = false)
    {
        GameObject go = Obj(name, null, x, 0, z);
        Add<Vehicle>(go, "maxSpeed", 5f);
        if (radar) Add<Radar>(go, "radius", 10f);
        return go;
    }

    static void Steer<T>(GameObject car, params object[] fields) where T : Steering { Add<T>(car, fields); }
}
