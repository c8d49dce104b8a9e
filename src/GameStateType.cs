/*
 * Names three top-level states: level selection, battlefield, and battlefield editor.
 */
using UnityEngine;
using Pathfinding;

public enum GameStateType
{
    SelectLevel,BattleField,BattleFieldEditor
}
