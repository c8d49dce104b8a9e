/*
 * Holds one square of the survival grid: its row, its column, and its type (-1 for empty). It also
 * owns a scene object whose child "Cube" turns black while the square is appointed and white
 * otherwise.
 */
using System;
using UnityEngine;

public class CellStatus {
    public int          row;
    public int          col;
    public int          type;
    public bool         isMatching;
    public GameObject   cellObj;
    private Renderer    cellMark;

    public CellStatus(int _row, int _col) {
        row = _row;
        col = _col;
        type = -1;
        cellObj = UnityEngine.Object.Instantiate(Resources.Load("Survival/SurvivalCell")) as GameObject;
        cellObj.name = string.Format("MapCell_{0}_{1}", row, col);
        // Uses the same placement as SurvivalMap.GetCellPos, so maxRow and maxCol must be set
        // first.
        cellObj.transform.position = new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 0f, -row + SurvivalMap.maxRow / 2f);
        cellMark = cellObj.transform.Find("Cube").GetComponent<Renderer>();
    }

    public void AppointCell(bool _appoint) {
        cellMark.material.color = _appoint ? Color.black : Color.white;
    }
}
