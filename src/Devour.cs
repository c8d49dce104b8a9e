/*
 * Awake scales the debug label size, publishes instance and loads the chosen level. Loading clears
 * the field, copies the level's slot records into a grid indexed [row, col], builds the field,
 * rolls random slots into blank cells and prepares a preview slot. A swipe start stores the
 * nearest cell and direction per finger, and that finger's swipe end shifts the column or row. A
 * bomb piece advances one cell at a time as LaunchBombPieceTransmit and BombReachTransmit call
 * each other through iTween callbacks, until it leaves the grid or reaches a slot that stops it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene-wide manager, reachable through Devour.instance. It loads the selected level, fills cells
/// that are blank with random slots, turns EasyTouch gestures into board moves and taps, and moves
/// bomb pieces from cell to cell.
/// </summary>
public class Devour : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; LaunchBombPieceTransmit also uses it to name the object that receives the
    /// iTween completion message.
    /// </summary>
    public static Devour instance;
    public GameObject explosion;

    /// <summary>
    /// Column count; with mapY it bounds every grid loop and edge test here, and both stay 0 until
    /// a level is loaded.
    /// </summary>
    public int mapX;
    public int mapY;
    /// <summary>
    /// Index of the last cell in row-major order: for a 5-column, 4-row map, 4 + 3 * 5 = 19.
    /// </summary>
    private int maxValue;
    /// <summary>
    /// Pending preview slot; its row and col stay -1 until ReplaceNextSlot places it on the board.
    /// </summary>
    private BattleFieldSlot nextSlot;
    public OriginBombSlot selectCrossBomb;

    public delegate void DelayBomb();

    /// <summary>
    /// Pixel size of the debug labels; Awake rescales both from the screen height.
    /// </summary>
    private float btnW = 60, btnH = 60;

    void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so re-enabling does not register it
        // twice and a disabled manager receives no gestures.
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        EasyTouch.On_SimpleTap += On_Tap;
        EasyTouch.On_LongTap += On_LongTap;
    }

    void OnDisable()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        EasyTouch.On_SimpleTap -= On_Tap;
        EasyTouch.On_LongTap -= On_LongTap;
    }

    /// <summary>
    /// Keyed by finger index so simultaneous swipes are tracked apart; an entry lives from a swipe
    /// start that hit the grid until that finger's swipe end.
    /// </summary>
    private Dictionary<int, TouchData> swipeData = new Dictionary<int, TouchData>();

    void Awake()
    {
        // Scales 60 pixels from a 750-pixel reference height: on a 1500-pixel-tall screen the
        // labels become 120 by 120.
        btnH = Screen.height / 750.0f * 60;
        btnW = btnH;
        // Assigned before BeginCombat so instance is already set while the level builds.
        instance = this;
        BeginCombat();
    }

    public void BeginCombat()
    {
        // With no selected level nothing is built and the map size stays as it was.
        if (LevelDataManager.GetInstance().selectLevel != null)
        {
            LoadLevel(LevelDataManager.GetInstance().selectLevel);
        }
    }

    private void LoadLevel(BattleFieldData _data)
    {
        mapY = _data.mapY;
        mapX = _data.mapX;
        Reset();
        // Dimension 0 is rows and dimension 1 columns; each record is copied into a new SlotData
        // at its own row and col, a later record for the same cell overwrites an earlier one,
        // cells without a record stay null, and an out-of-range row or col throws
        // IndexOutOfRangeException.
        SlotData[,] slotArray = new SlotData[_data.mapY, _data.mapX];
        for (int i = 0; i < _data.allSlots.Count; i++)
        {
            SlotData _slotData = new SlotData();
            _slotData.col = _data.allSlots[i].col;
            _slotData.row = _data.allSlots[i].row;
            _slotData.hp = _data.allSlots[i].hp;
            _slotData.damage = _data.allSlots[i].damage;
            _slotData.slotType = _data.allSlots[i].slotType;
            _slotData.pipeType = _data.allSlots[i].pipeType;
            _slotData.propType = _data.allSlots[i].propType;
            _slotData.bombType = _data.allSlots[i].bombType;
            _slotData.splitPiece = _data.allSlots[i].splitPiece;
            slotArray[_data.allSlots[i].row, _data.allSlots[i].col] = _slotData;
        }
        maxValue = (_data.mapX - 1) + (_data.mapY - 1) * _data.mapX;
        // Order matters: the field must exist before GenOtherSlots reads its cells, and the
        // preview slot is rolled last.
        BattleFieldZone.GetInstance().CreateBattleField(_data.mapX, _data.mapY, slotArray);
        GenOtherSlots();
        GenNextSlot();
    }

    /// <summary>
    /// Every blank cell is replaced by a slot of a randomly rolled type. Cells of any
    /// other type are left as they are.
    /// </summary>
    private void GenOtherSlots()
    {
        for (int row = 0; row < mapY; row++)
        {
            for (int col = 0; col < mapX; col++)
            {
                SlotData _tempData = BattleFieldZone.GetInstance().GetBattleFieldSlot(row, col).slotData;
                if (_tempData.slotType == (int)SlotType.Blank)
                {
                    // Random.Range with int bounds returns 0 to 99, which RandomSlotType maps to a
                    // type.
                    SlotType randomType = RandomSlotType(Random.Range(0, 100));
                    // The new data carries the blank cell's row and col, the same fields
                    // ReplaceNextSlot sets before its own call to ReplaceWithSpecificSlot.
                    SlotData _slotData = BattleFieldSlotFactory.CreateSlotData(_tempData.row, _tempData.col, randomType);
                    BattleFieldSlot _slot = BattleFieldSlotFactory.CreateSlot(_slotData);
                    BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(_slot);
                }
            }
        }
    }

    void GenNextSlot()
    {
        SlotType randomType = RandomSlotType(Random.Range(0, 100));
        SlotData _slotData = BattleFieldSlotFactory.CreateSlotData(-1, -1, randomType);
        nextSlot = BattleFieldSlotFactory.CreateSlot(_slotData);
        nextSlot.BindToNextSlotParent(BattleFieldZone.GetInstance().nextSlotParent.transform);
    }

    public void ReplaceNextSlot()
    {
        // Nothing happens before a level has produced a preview slot.
        if (nextSlot == null) { return; }
        List<SlotData> slotDataList = new List<SlotData>();
        for (int row = 0; row < mapY; row++)
        {
            for (int col = 0; col < mapX; col++)
            {
                // Every cell in range must hold a slot, since its slotData is read without a null
                // check.
                if (BattleFieldZone.GetInstance().battleFieldZone[row, col].slotData.slotType == (int)SlotType.Blank)
                {
                    slotDataList.Add(BattleFieldZone.GetInstance().battleFieldZone[row, col].slotData);
                }
            }
        }
        // When no cell is blank, the pending next slot is kept and not consumed.
        if (slotDataList.Count <= 0)
        {
            return;
        }
        // Each blank cell is equally likely; with 4 blanks, Random.Range(0, 4) returns an index
        // from 0 to 3.
        SlotData _tempData = slotDataList[Random.Range(0, slotDataList.Count)];
        // The preview object itself is moved onto the board, and GenNextSlot then rolls a fresh
        // preview.
        nextSlot.slotData.row = _tempData.row;
        nextSlot.slotData.col = _tempData.col;
        BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(nextSlot);
        GenNextSlot();
    }

    /// <summary>
    /// Uses the same random pick of a blank cell as ReplaceNextSlot, but always places a new
    /// OriginBomb. It does nothing when no such cell exists.
    /// </summary>
    public void GenOriginBombSlot()
    {
        List<SlotData> slotDataList = new List<SlotData>();
        for (int row = 0; row < mapY; row++)
        {
            for (int col = 0; col < mapX; col++)
            {
                if (BattleFieldZone.GetInstance().battleFieldZone[row, col].slotData.slotType == (int)SlotType.Blank)
                {
                    slotDataList.Add(BattleFieldZone.GetInstance().battleFieldZone[row, col].slotData);
                }
            }
        }
        if (slotDataList.Count <= 0)
        {
            return;
        }
        SlotData _tempData = slotDataList[Random.Range(0, slotDataList.Count)];
        // A fresh OriginBomb record is built at the picked cell; the preview slot is left
        // untouched.
        SlotData _newData = BattleFieldSlotFactory.CreateSlotData(_tempData.row, _tempData.col, SlotType.OriginBomb);
        BattleFieldSlot _slot = BattleFieldSlotFactory.CreateSlot(_newData);
        BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(_slot);
    }

    /// <summary>
    /// Buckets for a value from 0 to 99: 0-18 Barrier (19%), 19-28 PropBomb (10%), 29-38 SplitBomb
    /// (10%), 39-99 Pipe (61%); for example 25 gives PropBomb.
    /// </summary>
    private SlotType RandomSlotType(int _value)
    {
        if (_value < 19)
        {
            return SlotType.Barrier;
        }
        else if (_value < 29)
        {
            return SlotType.PropBomb;
        }
        else if (_value < 39)
        {
            return SlotType.SplitBomb;
        }
        else
        {
            return SlotType.Pipe;
        }
    }

#region debug
    /// <summary>
    /// Draws text labels over each cell: its hp near the top-left corner when above 1, and its
    /// propType 0.7 units to the right when nonzero; null cells are skipped.
    /// </summary>
    void OnGUI()
    {
        GUIStyle _content = new GUIStyle();
        _content.fontSize = (int)(Screen.height / 750.0f * 24);
        for (int col = 0; col < mapX; col++)
        {
            for (int row = 0; row < mapY; row++)
            {
                BattleFieldSlot slot = BattleFieldZone.GetInstance().GetBattleFieldSlot(row, col);
                if (slot == null)
                {
                    continue;
                }
                Vector3 pos1 = BattleFieldZone.GetInstance().GetSlotPosition(row, col);
                // The offset is applied in world units and z is zeroed before projecting to the
                // screen.
                pos1.x = pos1.x - 0.4f;
                pos1.y = pos1.y + 0.4f;
                pos1.z = 0;
                Vector3 screenPos1 = Camera.main.WorldToScreenPoint(pos1);
                if(slot.slotData.hp > 1)
                {
                    // GUI rectangles measure y from the top while screen points measure it from
                    // the bottom, hence Screen.height minus y; the label is shifted up-left by a
                    // sixth of the button size.
                    GUI.Button(new Rect(screenPos1.x - btnW / 6, Screen.height - screenPos1.y - btnH / 6, btnW / 2, btnH / 2), slot.slotData.hp.ToString(), _content);
                }
                if (slot.slotData.propType != 0)
                {
                    pos1.x = pos1.x + 0.7f;
                    screenPos1 = Camera.main.WorldToScreenPoint(pos1);
                    GUI.Button(new Rect(screenPos1.x - btnW / 6, UnityEngine.Screen.height - screenPos1.y - btnH / 6, btnW / 2, btnH / 2), slot.slotData.propType.ToString(), _content);
                }
            }
        }
    }
#endregion debug

    void Update()
    {

    }

    void Reset()
    {
        BattleFieldZone.GetInstance().CleanBattleFieldZone();
    }

    void PrintBattleField(SlotData[,] _array)
    {
        Debug.LogWarning("----------------------");
        for (int m = 0; m < _array.GetLength(0); m++)
        {
            string _content = string.Empty;
            for (int n = 0; n < _array.GetLength(1); n++)
            {
                _content += _array[m, n].slotType.ToString() + " | ";
            }
            Debug.LogWarning(_content);
        }
    }

    public void PlayExplosionEffect(Vector3 _pos)
    {
        GameObject expEffect = (GameObject)Instantiate(explosion, _pos, Quaternion.identity);
        expEffect.transform.localEulerAngles = new Vector3(90, 0, 0);
    }

    /// <summary>
    /// Moves a bomb piece one cell: Up lowers the row, Down raises it, Left lowers the col, Right
    /// raises it. Launched Right from (2, 2) on a 5-column map, a piece hops to (2, 3), then (2,
    /// 4), and the next step computes col 5, off the map, so the piece is destroyed.
    /// </summary>
    public void LaunchBombPieceTransmit(AttackData _attackData, float _delay = 0)
    {
        //1- update bombpiece new row and col
        int nextRow = 0; int nextCol = 0;
        if (_attackData.attackDir == BombType.Up)
        {
            nextRow = _attackData.launchRow - 1;
            nextCol = _attackData.launchCol;
        }
        else if (_attackData.attackDir == BombType.Down)
        {
            nextRow = _attackData.launchRow + 1;
            nextCol = _attackData.launchCol;
        }
        else if (_attackData.attackDir == BombType.Left)
        {
            nextRow = _attackData.launchRow;
            nextCol = _attackData.launchCol - 1;
        }
        else if (_attackData.attackDir == BombType.Right)
        {
            nextRow = _attackData.launchRow;
            nextCol = _attackData.launchCol + 1;
        }
        else
        {
            // Any other direction logs an error and returns without moving or destroying the
            // piece.
            Debug.LogError("Direction is null");
            return;
        }
        //2- if the next position is outside, invoke method
        //2.2- if the next position is inside, continue
        if (nextCol < 0 || nextRow < 0 || nextCol >= mapX || nextRow >= mapY)
        {
            Destroy(_attackData.bombPiece);
            return;
        }
        //3- calc hit position1 and move to position
        Vector3 _originPos = BattleFieldZone.GetInstance().GetSlotPosition(_attackData.launchRow, _attackData.launchCol);
        _originPos.z = -2f;
        _attackData.bombPiece.transform.position = _originPos;
        // The stored row and col become the destination before the tween starts, so
        // BombReachTransmit reads the cell the piece has just reached.
        _attackData.launchRow = nextRow;
        _attackData.launchCol = nextCol;
        Vector3 _animEndPos = BattleFieldZone.GetInstance().GetSlotPosition(nextRow, nextCol);
        _animEndPos.z = -2f;
        _attackData.bombPiece.transform.localScale = Vector3.one * 0.35f;
        //4- use itwenn animation to hit position
        Hashtable _args = new Hashtable();
        _args.Add("easetype", iTween.EaseType.easeOutSine);
        _args.Add("time", 0.15f);
        _args.Add("delay", _delay);
        _args.Add("islocal", false);
        _args.Add("position", _animEndPos);
        _args.Add("oncomplete", "BombReachTransmit");
        _args.Add("oncompletetarget", Devour.instance.gameObject);
        _args.Add("oncompleteparams", _attackData);
        iTween.MoveTo(_attackData.bombPiece, _args);        
    }

    //proces what should do when bomb reach hit position
    public void BombReachTransmit(AttackData _attackData)
    {
        //1- if target slot is special slot like pipe = do somehitng
        BattleFieldSlot targetSlot = BattleFieldZone.GetInstance().GetBattleFieldSlot(_attackData.launchRow, _attackData.launchCol);
        if (targetSlot is PropSlot)
        {
            // The prop is applied to the attack and the slot's damage is added to it before the
            // slot itself is set off.
            _attackData.HandleProp((PropType)targetSlot.slotData.propType);
            _attackData.damage += targetSlot.slotData.damage;
            (targetSlot as PropSlot).Bomb(_attackData);
        }
        else if (targetSlot is PipeSlot)
        {
            // HandlePipe's result decides the path: false sets the pipe off and ends the piece,
            // true lets the piece carry on.
            bool canPass = _attackData.HandlePipe((PipeType)targetSlot.slotData.pipeType);
            //1.2- if pipe cannot pass, end it
            if (!canPass)
            {
                (targetSlot as PipeSlot).Bomb(_attackData);
                Destroy(_attackData.bombPiece);
                return;
            }
        }
        else if(targetSlot is SplitBombSlot)
        {
            // A split bomb that cannot be passed ends the piece without being set off.
            bool canPass = _attackData.HandleSplitBomb(targetSlot.slotData.splitPiece);
            if (!canPass)
            {
                Destroy(_attackData.bombPiece);
                return;
            }
            (targetSlot as SplitBombSlot).Bomb(_attackData);
            // The split bomb's arms carry on; the piece that set it off ends here.
            Destroy(_attackData.bombPiece);
            return;
        }
        else if(targetSlot is OriginBombSlot) //the hit slot is origin bomb, end the animation
        {
            (targetSlot as OriginBombSlot).Bomb(_attackData);
            Destroy(_attackData.bombPiece);
            return;
        }
        else if(targetSlot is FatalBombSlot) //the hit slot is fatal bomb, end the animation
        {
            (targetSlot as FatalBombSlot).Bomb(_attackData);
            Destroy(_attackData.bombPiece);
            return;
        }
        else if(targetSlot is BarrierSlot) // the hit slot is barrier, end the animation
        {
            Destroy(_attackData.bombPiece);
            return;
        }
        //2- invoke method to transmit animation to next item
        LaunchBombPieceTransmit(_attackData, 0.15f);
    }

    public void DestroyGameObject(GameObject _obj)
    {
        GameObject.Destroy(_obj);
    }

    /// <summary>
    /// Steps 0.314 rad from 0 while below 2π, giving 21 points (0 to 6.28 rad), so the last lies
    /// close to the first; points sit at z -2 and _origin.z is ignored.
    /// </summary>
    public List<Vector3> GetCirclePoints(Vector3 _origin, float m_Radius)
    {
        List<Vector3> resultList = new List<Vector3>();
        for (float _angle = 0; _angle < (Mathf.PI * 2); _angle += 0.314f)
        {
            float X = (_origin.x + m_Radius * Mathf.Cos(_angle));
            float Y = (_origin.y + m_Radius * Mathf.Sin(_angle));
            Vector3 _point = new Vector3(X, Y, -2);
            resultList.Add(_point);
        }
        return resultList;
    }

    public void FireDelayBomb(DelayBomb _function)
    {
        // The callback runs one second later in scaled time; deactivating or destroying this
        // object first stops the coroutine, so it never runs.
        StartCoroutine(DelayBombFunction(_function));
    }

    IEnumerator DelayBombFunction(DelayBomb _function)
    {
        yield return new WaitForSeconds(1.0f);
        _function();
    }

//handle gesture
#region gesture
#region Easytouch gesture
    void On_SwipeStart(Gesture gesture)
    {
        // z is flattened to 0 before the nearest-cell search.
        Vector3 _targetPosition = gesture.GetTouchToWorldPoint(1);
        _targetPosition.z = 0;
        EasyTouch.SwipeDirection _dir = GetSwipe(new Vector2(0, 0), gesture.deltaPosition);
        TouchData _data = FindNearestSlot(_targetPosition, _dir);
        if (_data == null)
        {
            return;
        }
        // A leftover entry for the same finger is removed first, since Dictionary.Add throws on a
        // duplicate key.
        if (swipeData.ContainsKey(gesture.fingerIndex))
        {
            swipeData.Remove(gesture.fingerIndex);
        }
        swipeData.Add(gesture.fingerIndex, _data);
        Debug.LogWarning("Neearest:" + _data.nearestRow + "/" + _data.nearestCol + "/" + gesture.fingerIndex + "/" + _data.swipeDir);
    }

    void On_Swipe(Gesture gesture)
    {
    }

    void On_SwipeEnd(Gesture gesture)
    {
        // A finger whose swipe started off the grid has no entry, so its end is ignored.
        if (swipeData.ContainsKey(gesture.fingerIndex))
        {
            TouchData _data = swipeData[gesture.fingerIndex];
            Debug.LogWarning("SwipeEnd:" + _data.swipeDir);
            // Vertical swipes shift the nearest column, horizontal ones the nearest row; Other
            // matches no case, but the entry is still removed.
            switch (_data.swipeDir)
            {
                case EasyTouch.SwipeDirection.Up:
                    BattleFieldZone.GetInstance().MoveUp(_data.nearestCol);
                    break;
                case EasyTouch.SwipeDirection.Down:
                    BattleFieldZone.GetInstance().MoveDown(_data.nearestCol);
                    break;
                case EasyTouch.SwipeDirection.Left:
                    BattleFieldZone.GetInstance().MoveLeft(_data.nearestRow);
                    break;
                case EasyTouch.SwipeDirection.Right:
                    BattleFieldZone.GetInstance().MoveRight(_data.nearestRow);
                    break;
            }
            swipeData.Remove(gesture.fingerIndex);
        }
    }

    void On_LongTap(Gesture gesture)
    {
        Vector3 _targetPosition = gesture.GetTouchToWorldPoint(1);
        _targetPosition.z = 0;
        EasyTouch.SwipeDirection _dir = GetSwipe(new Vector2(0, 0), gesture.deltaPosition);
        TouchData _data = FindNearestSlot(_targetPosition, _dir);
        if (_data == null)
        {
            return;
        }
        BattleFieldSlot targetSlot = BattleFieldZone.GetInstance().GetBattleFieldSlot(_data.nearestRow, _data.nearestCol);
        if (targetSlot == null)
        {
            return;
        }
        // A long tap sets an origin bomb off with no AttackData.
        if (targetSlot is OriginBombSlot)
        {
            (targetSlot as OriginBombSlot).Bomb(null);
        }
    }

    void On_Tap(Gesture gesture)
    {
        Vector3 _targetPosition = gesture.GetTouchToWorldPoint(1);
        _targetPosition.z = 0;
        EasyTouch.SwipeDirection _dir = GetSwipe(new Vector2(0, 0), gesture.deltaPosition);
        TouchData _data = FindNearestSlot(_targetPosition, _dir);
        if (_data == null)
        {
            return;
        }
        BattleFieldSlot targetSlot = BattleFieldZone.GetInstance().GetBattleFieldSlot(_data.nearestRow, _data.nearestCol);
        if (targetSlot == null)
        {
            return;
        }
        // Taps rotate origin bombs, pipes and split bombs; an origin bomb also becomes
        // selectCrossBomb.
        if (targetSlot is OriginBombSlot)
        {
            selectCrossBomb = targetSlot as OriginBombSlot;
            selectCrossBomb.RotateDir();
        }
        else if (targetSlot is PipeSlot)
        {
            (targetSlot as PipeSlot).RotateDir();
        }
        else if (targetSlot is SplitBombSlot)
        {
            (targetSlot as SplitBombSlot).RotateDir();
        }
    }
#endregion Easytouch gesture
    /// <summary>
    /// Axes are tried as up, down, right, left, each needing a dot product of at least the
    /// EasyTouch tolerance; a delta of (3, 4) normalizes to (0.6, 0.8), which is Up only if the
    /// tolerance is at most 0.8. A zero delta normalizes to zero and, with a positive tolerance,
    /// gives Other.
    /// </summary>
    EasyTouch.SwipeDirection GetSwipe(Vector2 start, Vector2 end)
    {
        Vector2 _dir = (end - start).normalized;
        if (Vector2.Dot(_dir, Vector2.up) >= EasyTouch.GetSwipeTolerance())
            return EasyTouch.SwipeDirection.Up;
        if (Vector2.Dot(_dir, -Vector2.up) >= EasyTouch.GetSwipeTolerance())
            return EasyTouch.SwipeDirection.Down;
        if (Vector2.Dot(_dir, Vector2.right) >= EasyTouch.GetSwipeTolerance())
            return EasyTouch.SwipeDirection.Right;
        if (Vector2.Dot(_dir, -Vector2.right) >= EasyTouch.GetSwipeTolerance())
            return EasyTouch.SwipeDirection.Left;
        return EasyTouch.SwipeDirection.Other;
    }

    /// <summary>
    /// Searches every cell with columns in the outer loop; a strict less-than keeps the first cell
    /// found on a tie. A point more than 1 unit from every cell, or an empty map, returns null.
    /// </summary>
    TouchData FindNearestSlot(Vector3 _originPoint, EasyTouch.SwipeDirection _dir)
    {
        int _tempRow = -1;
        int _tempCol = -1;
        float _tempMinDis = float.MaxValue;
        for (int col = 0; col < mapX; col++)
        {
            for (int row = 0; row < mapY; row++)
            {
                Vector3 _tempPos = BattleFieldZone.GetInstance().GetSlotPosition(row, col);
                if (Vector3.Distance(_tempPos, _originPoint) < _tempMinDis)
                {
                    _tempRow = row;
                    _tempCol = col;
                    _tempMinDis = Vector3.Distance(_tempPos, _originPoint);
                }
            }
        }
        if (_tempMinDis > 1)
        {
            return null;
        }
        else
        {
            TouchData _data = new TouchData(_tempRow, _tempCol, _dir);
            return _data;
        }
    }
#endregion gesture
}
