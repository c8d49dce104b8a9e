/*
 * Phases of a round, in declaration order: start, fight, die, result.
 */
using UnityEngine;
using Gamelogic.Extensions;
using Gamelogic.Grids2.Examples.Algorithms.PathFinding;

public enum GameState
{
    Start,
    Fight,
    Die,
    Result,
}
