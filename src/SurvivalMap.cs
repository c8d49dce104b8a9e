/*
 * Owns the survival grid: a CellStatus per square for recorded types, plus a list of live
 * SurvivalCell pieces. GenerateCell places generator pieces and subscribes each one to the move
 * and eliminate events. Swipes become a row or column index that is broadcast through moveAction.
 * UpdateMap rebuilds grid types from the pieces, and CheckMatch looks for cells whose neighbours
 * all share one type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SurvivalMap {
    public static SurvivalMap instance = null;
    /// <summary>
    /// These are shared with CellStatus placement; each new map overwrites them.
    /// </summary>
    public static int maxRow;
    public		static int maxCol;
    public    SurvivalGenerator generator;
    public    SurvivalAppointCells survivalAppointCells;
    public    bool                isAppointCells;
    public    CellStatus[,]       map;
    private		event 	MoveAction	moveAction;
    public    delegate void EliminateCell(CellStatus _cell);
    public		event 	EliminateCell	eliminateCell;
    private   Action          checkMatchAction;
    private		List<SurvivalCell>	survivalCells;
    private   int               btnSize = 30;
    public    bool                moving = false;
    public    CMDAppointCells     cmdAppointCells;
    public SurvivalMap(int _maxRow, int _maxCol) {
        maxRow = _maxRow;
        maxCol = _maxCol;
        map = new CellStatus[maxRow, maxCol];
        for (int i = 0; i < maxRow; i++) {
            for (int j = 0; j < maxCol; j++) {
                CellStatus cs = new CellStatus(i, j);
                cs.isMatching = false;
                map[i, j] = cs ;
            }
        }
        // The generator sits beyond row 0: for 5 rows it is at z = 4, while row 0 is at z = 2.5.
        generator = new SurvivalGenerator(new Vector3(0f, 0f, (maxRow + 3) / 2f));
        survivalAppointCells = new SurvivalAppointCells();
        cmdAppointCells = new CMDAppointCells(this);
        instance = this;
        Init();
    }

    public delegate void MoveAction(Dir dir, int line);

    void Init() {
        survivalCells = new List<SurvivalCell>();
        generator.GenerateRandomCells(1);
    }

    /// <summary>
    /// Matches by row and column, not by reference, and unsubscribes the piece from both events
    /// before dropping it; a piece with no match is left alone.
    /// </summary>
    public void RemoveSurvivalCell(SurvivalCell _cell) {
        int index = FindSurvivalCellIndex(_cell.row, _cell.col);
        if (index != -1) {
            moveAction -= _cell.MoveAction;
            eliminateCell -= _cell.EliminateCell;
            survivalCells.RemoveAt(index);
        }
    }

    int FindSurvivalCellIndex(int row, int col) {
        if (survivalCells == null || survivalCells.Count == 0) {
            return -1;
        }
        for (int i = 0; i < survivalCells.Count; i++) {
            if (survivalCells[i].row == row && survivalCells[i].col == col) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Turns the swipe's start point into world space, using the camera's height as depth, and
    /// picks the column whose centre is within 0.5 on x. With 5 columns the centres are at x =
    /// -2..2, so x = 0.3 picks column 2; no match means no move.
    /// </summary>
    public void MoveVertical(Dir _dir, Gesture _gesture) {
        Vector3 clickPos = new Vector3(_gesture.startPosition.x, _gesture.startPosition.y, Camera.main.transform.position.y);
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(clickPos);
        int line = -1;
        for (int j = 0; j < maxCol; j++) {
            Vector3 mapPos = GetCellPos(0, j);
            float posDelta = Mathf.Abs(worldPos.x - mapPos.x);
            if (posDelta <= 0.5f) {
                line = j;
                break;
            } else {
                continue;
            }
        }
        if (line == -1) {
            return ;
        } else {
            // CheckMove only goes on if moving is true after the event, so the flag is cleared
            // before the event is raised.
            moving = false;
            moveAction(_dir, line);
        }
    }

    public void MoveHorizontal(Dir _dir, Gesture _gesture) {
        Vector3 clickPos = new Vector3(_gesture.startPosition.x, _gesture.startPosition.y, Camera.main.transform.position.y);
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(clickPos);
        int line = -1;
        // Rows are found by z instead; with 5 rows, row 0 is at z = 2.5 and each next row is one
        // unit lower.
        for (int j = 0; j < maxRow; j++) {
            Vector3 mapPos = GetCellPos(j, 0);
            float posDelta = Mathf.Abs(worldPos.z - mapPos.z);
            if (posDelta <= 0.5f) {
                line = j;
                break;
            }
        }
        if (line == -1) {
            return ;
        } else {
            moving = false;
            moveAction(_dir, line);
        }
    }

    /// <summary>
    /// A non-empty cell matches when every orthogonal neighbour has the same non-empty type. Each
    /// neighbouring piece is raised by one when its type is at most the centre's, and lowered by
    /// one otherwise; a centre of 2 with neighbours at 1 makes them 2. The centres are then
    /// eliminated and the grid rebuilt. The callback runs whether or not anything matched.
    /// </summary>
    public void CheckMatch(Action action) {
        checkMatchAction = action;
        List<CellStatus> centerCells = new List<CellStatus>();
        for (int i = 0; i < maxRow; i++) {
            for (int j = 0; j < maxCol; j++) {
                if (map[i, j].type == -1) {
                    continue;
                }
                List<CellStatus> surroundCells = new List<CellStatus>();
                if (j != 0) {
                    surroundCells.Add(map[i, j-1]);
                }
                if (j != maxCol - 1) {
                    surroundCells.Add(map[i, j+1]);
                }
                if (i != 0) {
                    surroundCells.Add(map[i-1, j]);
                }
                if (i != maxRow - 1) {
                    surroundCells.Add(map[i+1, j]);
                }
                // Corner cells have two neighbours, so fewer than two happens only on a grid one
                // cell wide.
                if (surroundCells.Count < 2) {
                    Debug.LogError("Surround Amount error");
                } else {
                    int type = surroundCells[0].type;
                    if (type == -1) {
                        continue;
                    } else {
                        bool isMatching = true;
                        foreach (CellStatus c in surroundCells) {
                            if (c.type != type) {
                                isMatching = false;
                                break;
                            }
                        }
                        if (isMatching) {
                            foreach (CellStatus c in surroundCells) {
                                SurvivalCell cell = GetSurvivalCell(c.row, c.col);
                                if (cell != null) {
                                    if (surroundCells[0].type <= map[i, j].type) {
                                        cell.SetType(c.type + 1);
                                    } else {
                                        cell.SetType(c.type - 1);
                                    }
                                }
                            }
                            centerCells.Add(map[i, j]);
                        }
                    }
                }
            }
        }
        if (centerCells.Count > 0) {
            for (int i = 0; i < centerCells.Count; i++) {
                eliminateCell(centerCells[i]);
            }
            UpdateMap();
        }
        if (checkMatchAction != null) {
            checkMatchAction();
        }
    }

    public void MatchAnimComplete() {

    }

    /// <summary>
    /// Places the generator's next piece on the chosen square, records its type there, subscribes
    /// it to both events and starts its move. When the generator has no piece, nothing happens and
    /// _action is not called.
    /// </summary>
    public void GenerateCell(CellStatus _selectedCell, Action _action = null) {
        if (_selectedCell == null) {
            Debug.LogError("Invalid cell");
            return ;
        }
        SurvivalCell cell = generator.Pop();
        if (cell != null) {
            cell.row = _selectedCell.row;
            cell.col = _selectedCell.col;
            moveAction += cell.MoveAction;
            eliminateCell += cell.EliminateCell;
            _selectedCell.type = cell.type;
            survivalCells.Add(cell);
            cell.MoveToMap(_action);
        }
    }

    /// <summary>
    /// Rebuilds types from the pieces alone: every square goes empty, then each piece writes its
    /// type, and a later piece wins on a shared square.
    /// </summary>
    public void UpdateMap() {
        //遍历所有 行(i) 和 列(j)
        foreach (CellStatus cell in map) {
            //update 当前map信息
            cell.type = -1;
        }

        for (int i = 0; i < survivalCells.Count; i++) {
            map[survivalCells[i].row,survivalCells[i].col].type = survivalCells[i].type;
        }
    }

    public  CellStatus GetCell(int row, int col) {
        // Out-of-range indices return null instead of throwing.
        if (row >= map.GetLength(0) || col >= map.GetLength(1) || row < 0 || col < 0) {
            return null;
        }
        return map[row, col];
    }

    public Vector3 GetCellPos(int row, int col) {
        return new Vector3(col - maxCol / 2f + 0.5f, 0f, row * -1 + maxRow / 2f);
    }

    public SurvivalCell GetSurvivalCell(int row, int col) {
        if (survivalCells == null || survivalCells.Count <= 0) {
            return null;
        }
        for (int i = 0; i < survivalCells.Count; i++) {
            if (survivalCells[i].row == row && survivalCells[i].col == col) {
                return survivalCells[i];
            }
        }
        return null;
    }
}
