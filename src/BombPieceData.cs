/*
 * Plain record of a bomb piece's direction, object, radius and activity.
 */
using UnityEngine;

public class BombPieceData
{
    public BombType bombType;
    public GameObject bombPiece;
    public int radius;
    public bool isActive;
}
