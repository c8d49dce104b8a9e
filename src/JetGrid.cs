/*
 * Builds the playing grid: a maxRow by maxCol array of cells with scene objects, the closed ring
 * of coordinates that jets patrol just outside it, a fixed prop layout, and the grid-line points
 * for the manager's VectorLine. Cell positions come from JetManager.GetCellPosition, which reads
 * the static cellSize set here, so the order of steps in the constructor matters.
 */
using UnityEngine;
using System.Collections.Generic;

public class JetGrid {

	public int maxRow;
	public int maxCol;
	public Cell[,] map;
	
	public List<GridCoord> outsidePath;
	public GameObject root;
	public	static float cellSize;
    public JetGrid(GameObject _root, int _maxRow, int _maxCol)
    {
		root = _root;
		maxRow = _maxRow;
		maxCol = _maxCol;
		// This must be set before any Cell is built, because GetCellPosition multiplies by it;
		// before the first grid exists it is 0.
		cellSize = 2;
		
		// Lowers the root by one cell size.
		root.transform.position = new Vector3(0, cellSize * -1, 0);
		
		map = new Cell[maxRow, maxCol];
		for(int i = 0; i < maxRow; i++)
		{
			for(int j = 0; j < maxCol; j++)
			{
				map[i, j] = new Cell(i, j);
			}
		}

		// The ring climbs the left side from (-1,-1), crosses the top to (maxRow,maxCol), descends
		// the right side to (-1,maxCol), then runs back along the bottom to (-1,0), so each corner
		// appears once and the last entry is next to the first; with 7 rows and 5 columns that is
		// 9+6+8+5=28 entries.
		outsidePath = new List<GridCoord>();
        for(int row = -1; row <= maxRow; row++){

            GridCoord gc = new GridCoord();
            gc.row = row;
            gc.col = -1;
            outsidePath.Add(gc);
        }
        for(int col = 0; col <= maxCol; col++){

            GridCoord gc = new GridCoord();
            gc.row = maxRow;
            gc.col = col;
            outsidePath.Add(gc);
        }
        for(int row = maxRow - 1; row >= -1; row--){

            GridCoord gc = new GridCoord();
            gc.row = row;
            gc.col = maxCol;
            outsidePath.Add(gc);
        }
        for(int col = maxCol - 1; col > -1; col--){

            GridCoord gc = new GridCoord();
            gc.row = -1;
            gc.col = col;
            outsidePath.Add(gc);
        }

        // The fixed layout reaches row 6 and column 4, so the grid needs at least 7 rows and 5
        // columns; in Racing, cells (1,3) and (5,1) get bends instead of straights.
        GenProp(map[0, 2], 0);
        GenProp(map[3, 0], 0);
        GenProp(map[3, 4], 0);
        GenProp(map[1, 1], 0);
        GenProp(map[1, 3], JetManager.instance.gameMode != GameMode.Racing ? 0 : 1);
        GenProp(map[2, 2], 1);
        GenProp(map[4, 2], 1);
        GenProp(map[5, 1], JetManager.instance.gameMode != GameMode.Racing ? 0 : 1);
        GenProp(map[5, 3], 0);
        GenProp(map[6, 2], 0);
		
		GenGridLine();
    }
	
	private void GenProp(Cell _cell, int _type)
	{
		// Type 0 gives a straight and any other value gives a bend; each prop builds its own
		// object under the cell.
		if(_type == 0)
		{
			_cell.jetProp = new JetPropStraight(_cell);
		}
		else
		{
			_cell.jetProp = new JetPropBend(_cell);
		}
	}
	
	private void GenGridLine()
	{
		JetManager.instance.linePoints = new List<Vector3>();
		
        // Starts at the outer corner of cell (0,0): with 7 by 5 cells of size 2, cell (0,0) sits
        // at (-4,-6), so the origin is (-5,-7).
        Vector3 origin = JetManager.instance.GetCellPosition(0, 0);
        origin.x -= cellSize / 2;
        origin.y -= cellSize / 2;
		// Each pass adds the two endpoints of one line, giving maxRow+1 horizontal and then
		// maxCol+1 vertical lines.
		for(int row = 0; row <= maxRow; row++){
            JetManager.instance.linePoints.Add(ConvertToWorldSpace(new Vector3(origin.x, origin.y + row * cellSize, 0)));
            JetManager.instance.linePoints.Add(ConvertToWorldSpace(new Vector3(origin.x + cellSize * maxCol, origin.y + row * cellSize, 0)));
		}
		for(int col = 0; col <= maxCol; col++){
            JetManager.instance.linePoints.Add(ConvertToWorldSpace(new Vector3(origin.x + col * cellSize, origin.y, 0)));
            JetManager.instance.linePoints.Add(ConvertToWorldSpace(new Vector3(origin.x + col * cellSize, origin.y + maxRow * cellSize, 0)));
		}

		JetManager.instance.DrawGrid();
	}
    private Vector3 ConvertToWorldSpace(Vector3 _local)
    {
        // The points are built in root's local space and moved to world space so they line up with
        // the cells under root.
        return root.transform.TransformPoint(_local);
    }
	public class Cell
	{
		public int row;
		public int col;
		public GameObject obj;
		public JetProp jetProp;
        private Vector3 originPos;
		public Cell(int _row, int _col)
		{
			row = _row;
			col = _col;
			// Each cell spawns an ImageItem under the manager root and links its JetCellUtil back
			// to itself, even when that component is inactive, so a click can be mapped to this
			// cell.
			obj = Object.Instantiate(Resources.Load("ImageItem")) as GameObject;
			obj.transform.parent = JetManager.instance.root.transform;
            originPos = JetManager.instance.GetCellPosition(_row, _col);

			obj.name = string.Format("Cell_{0}_{1}", row, col);
			obj.transform.localPosition = originPos;
			obj.transform.localScale = Vector3.one;
			jetProp = null;
			
			obj.GetComponentInChildren<JetCellUtil>(true).cell = this;
		}
	}
}
