/*
 * Two data holders for the attack flow. TouchData pairs a swipe direction with the grid cell
 * nearest the touch. AttackData tracks a moving bomb piece: its travel direction, launch cell,
 * damage and scene object. HandlePipe and HandleSplitBomb decide what happens when that piece
 * meets a board feature. Every direction change goes through SetBombPieceDir, so the stored
 * direction and the object's rotation stay in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchData
{
    public EasyTouch.SwipeDirection swipeDir;
    /// <summary>
    /// The field initializers give -1 for row and column, but the constructor always overwrites
    /// both.
    /// </summary>
    public int nearestRow = -1;
    public int nearestCol = -1;

    public TouchData(int _row, int _col, EasyTouch.SwipeDirection _dir)
    {
        nearestRow = _row;
        nearestCol = _col;
        swipeDir = _dir;
    }
}

public class AttackData
{
    public BombType attackDir;
    public int launchRow;
    public int launchCol;
    public int damage;
    public GameObject bombPiece;

    /// <summary>
    /// Only the object is set here. attackDir keeps its enum default, and launchRow, launchCol and
    /// damage stay zero until something assigns them.
    /// </summary>
    public AttackData(GameObject _obj)
    {
        bombPiece = _obj;
    }

    public void HandleProp(PropType _propType)
    {
        switch(_propType)
        {
            case PropType.Remove:
                
                break;
        }
    }

    /// <summary>
    /// Turns the attack through a pipe that fits its current travel direction and returns true. Any
    /// other pipe returns false and leaves the direction and rotation unchanged. Example: an Up
    /// attack meeting PipeDownLeft becomes Left and the piece rotates to 90 degrees on z, while
    /// meeting PipeUpLeft returns false.
    /// </summary>
    public bool HandlePipe(PipeType _pipeType)
    {
        switch(attackDir)
        {
            case BombType.Up:
                if (_pipeType == PipeType.PipeDownLeft)
                {
                    SetBombPieceDir(BombType.Left);
                    attackDir = BombType.Left;
                    return true;
                }
                else if (_pipeType == PipeType.PipeDownRight)
                {
                    SetBombPieceDir(BombType.Right);
                    attackDir = BombType.Right;
                    return true;
                }
                else
                {
                    return false;
                }
            case BombType.Down:
                if (_pipeType == PipeType.PipeUpLeft)
                {
                    SetBombPieceDir(BombType.Left);
                    attackDir = BombType.Left;
                    return true;
                }
                else if (_pipeType == PipeType.PipeUpRight)
                {
                    SetBombPieceDir(BombType.Right);
                    attackDir = BombType.Right;
                    return true;
                }
                else
                {
                    return false;
                }
            case BombType.Left:
                if (_pipeType == PipeType.PipeUpRight)
                {
                    SetBombPieceDir(BombType.Up);
                    attackDir = BombType.Up;
                    return true;
                }
                else if (_pipeType == PipeType.PipeDownRight)
                {
                    SetBombPieceDir(BombType.Down);
                    attackDir = BombType.Down;
                    return true;
                }
                else
                {
                    return false;
                }
            case BombType.Right:
                if (_pipeType == PipeType.PipeUpLeft)
                {
                    SetBombPieceDir(BombType.Up);
                    attackDir = BombType.Up;
                    return true;
                }
                else if (_pipeType == PipeType.PipeDownLeft)
                {
                    SetBombPieceDir(BombType.Down);
                    attackDir = BombType.Down;
                    return true;
                }
                else
                {
                    return false;
                }
            // Any attackDir value other than the four handled ones never turns.
            default:
                return false;
        }
    }

    /// <summary>
    /// It returns false when the split piece has a 1 on the side facing the incoming attack. For
    /// example, an Up attack checks the Down slot. Arm i of the list faces BombType i + 1, the order
    /// SplitBombSlot keeps, so it must hold an entry for every direction.
    /// </summary>
    public bool HandleSplitBomb(List<int> _splitPieces)
    {
        if (attackDir == BombType.Up && _splitPieces[(int)BombType.Down - 1] == 1)
        {
            return false;
        }
        else if (attackDir == BombType.Down && _splitPieces[(int)BombType.Up - 1] == 1)
        {
            return false;
        }
        else if (attackDir == BombType.Left && _splitPieces[(int)BombType.Right - 1] == 1)
        {
            return false;
        }
        else if (attackDir == BombType.Right && _splitPieces[(int)BombType.Left - 1] == 1)
        {
            return false;
        }

        // The attack passes through when its facing slot holds anything but 1, or when its
        // direction is none of the four handled ones.
        return true;
    }

    /// <summary>
    /// Records the direction and rotates the piece about z: Up 0, Down 180, Left 90, Right -90
    /// degrees. Other values update attackDir but leave the rotation as it was.
    /// </summary>
    public void SetBombPieceDir(BombType _type)
    {
        attackDir = _type;
        switch (_type)
        {
            case BombType.Up:
                bombPiece.transform.localEulerAngles = new Vector3(0, 0, 0);
                break;
            case BombType.Down:
                bombPiece.transform.localEulerAngles = new Vector3(0, 0, 180);
                break;
            case BombType.Left:
                bombPiece.transform.localEulerAngles = new Vector3(0, 0, 90);
                break;       
            case BombType.Right:
                bombPiece.transform.localEulerAngles = new Vector3(0, 0, -90);
                break;       
        }
    }
}
