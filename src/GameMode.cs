/*
 * Selects between the two game modes, racing and challenge.
 */
using UnityEngine;
using Gamelogic.Extensions;
using Gamelogic.Grids2.Examples.Algorithms.PathFinding;

public enum GameMode
{
    Racing,
    Challenge
}
