using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Enemy driver. It patrols the objects tagged "Waypoint" in the order the scene gives them,
/// and the player is the object tagged "Player". Reason and then Act run every frame on the
/// current state, so a state entered in Reason acts in the same frame. A bullet spawns at
/// bulletSpawnPoint, which must lie outside the enemy's own collider.
/// </summary>
public class AIController : FSM
{
    public GameObject bullet;
    public Transform bulletSpawnPoint;

    public int health = 100;

    Dictionary<FSMStateID, FSMState> states = new Dictionary<FSMStateID, FSMState>();
    FSMState currentState;

    protected override void Initialize()
    {
        shootRate = 1.0f;
        elapsedTime = 0.0f;

        playerTransform = GameObject.FindWithTag("Player").transform;

        pointList = GameObject.FindGameObjectsWithTag("Waypoint");
        Transform[] waypoints = new Transform[pointList.Length];
        for (int i = 0; i < pointList.Length; i++)
        {
            waypoints[i] = pointList[i].transform;
        }

        PatrolState patrol = new PatrolState(waypoints);
        patrol.AddTransition(Transition.SawPlayer, FSMStateID.Chasing);
        patrol.AddTransition(Transition.NoHealth, FSMStateID.Dead);

        ChaseState chase = new ChaseState(waypoints);
        chase.AddTransition(Transition.ReachPlayer, FSMStateID.Attacking);
        chase.AddTransition(Transition.LostPlayer, FSMStateID.Patrolling);
        chase.AddTransition(Transition.NoHealth, FSMStateID.Dead);

        AttackState attack = new AttackState(waypoints);
        attack.AddTransition(Transition.SawPlayer, FSMStateID.Chasing);
        attack.AddTransition(Transition.LostPlayer, FSMStateID.Patrolling);
        attack.AddTransition(Transition.NoHealth, FSMStateID.Dead);

        DeadState dead = new DeadState();

        states[patrol.stateID] = patrol;
        states[chase.stateID] = chase;
        states[attack.stateID] = attack;
        states[dead.stateID] = dead;

        currentState = patrol;
    }

    protected override void FSMUpdate()
    {
        elapsedTime += Time.deltaTime;

        currentState.Reason(playerTransform, transform);
        currentState.Act(playerTransform, transform);
    }

    public void SetTransition(Transition t)
    {
        currentState = states[currentState.GetOutputState(t)];
    }

    /// <summary>
    /// Fires at most once per shootRate seconds; calls in between do nothing.
    /// </summary>
    public void ShootBullet()
    {
        if (elapsedTime < shootRate)
            return;

        GameObject b = Instantiate(bullet, bulletSpawnPoint.position, bulletSpawnPoint.rotation) as GameObject;
        b.GetComponent<Bullet>().Go();
        elapsedTime = 0.0f;
    }

    void OnCollisionEnter(Collision collision)
    {
        Bullet b = collision.gameObject.GetComponent<Bullet>();
        if (b == null || health <= 0)
            return;

        health -= b.damage;
        if (health <= 0)
        {
            Debug.Log("Switch to Dead State");
            SetTransition(Transition.NoHealth);
        }
    }
}
