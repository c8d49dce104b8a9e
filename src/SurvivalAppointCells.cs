/*
 * Collects up to a fixed number of empty survival cells chosen by tapping. Init makes slots keyed
 * 0 to amount - 1, all null, and subscribes to EasyTouch taps; End unsubscribes. Each tap is
 * turned into a grid row and column. A tap on an empty cell either clears the slot already holding
 * that cell or puts it in the first free slot, marking it through AppointCell.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurvivalAppointCells {
	/// <summary>
	/// Keys run 0 to Count - 1, which the index loops in On_SimpleTap rely on; a null value is a
	/// free slot.
	/// </summary>
	public Dictionary<int, CellStatus> appointCells;
	public SurvivalAppointCells () {
	
	}

	public void Init(int amount) {
		appointCells = new Dictionary<int, CellStatus>();
		for(int i = 0; i < amount; i++) {
			appointCells.Add(i, null);
		}
		// Taps keep arriving until End removes this handler.
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	public void End() {
		EasyTouch.On_SimpleTap -= On_SimpleTap;

	}

	private void On_SimpleTap(Gesture _gesture) {
		// The camera's height is passed as the screen point's depth, so the tap is projected that
		// far along the camera's view.
		Vector3 pos = new Vector3(_gesture.startPosition.x, _gesture.startPosition.y, Camera.main.transform.position.y);
		Vector3 posToWorld = Camera.main.ScreenToWorldPoint(pos);
		
		int col = -1;
		// A column matches when the world x lies within 0.5 of that column's row-0 cell; the first
		// match wins, and no match ignores the tap.
		for(int c=0;c<SurvivalMap.maxCol;c++){
			Vector3 colPos = SurvivalMap.instance.GetCellPos(0,c);
			float colDis = Mathf.Abs(posToWorld.x - colPos.x);
			if(colDis <= 0.5f){
				col = c;
				break;
			}
		}
		
		if(col == -1){
			return;
		}
		
		int row = -1;
		for(int r=0;r<SurvivalMap.maxRow;r++){
			Vector3 rowPos = SurvivalMap.instance.GetCellPos(r,0);
			float rowDis = Mathf.Abs(posToWorld.z - rowPos.z);
			if(rowDis <= 0.5f){
				row = r;
				break;
			}
		}
		
		if(row == -1){
			return;
		}
		
		CellStatus tapCell = SurvivalMap.instance.GetCell(row,col);
		if(tapCell == null) {
			Debug.LogError("Tap cell not found");
			return;
		}
		
		// Only cells of type -1 can be chosen.
		if(tapCell.type != -1) {
			return;
		}
		// With slots {A, null, null}, a tap on a new empty cell B fills slot 1.
		int position = -1;
		for(int i = 0; i < appointCells.Count; i++) {
			if (appointCells[i] == null) {
				position = i;
				break;
			}
		}
		
		// Tapping a cell already held clears its slot and mark instead, e.g. tapping A empties
		// slot 0.
		for(int i = 0; i < appointCells.Count; i++) {
			if(appointCells[i] != null && appointCells[i].row == row && appointCells[i].col == col) {
				appointCells[i].AppointCell(false);
				appointCells[i] = null;
				return;
			}
		}
		// With every slot full, a new cell is ignored.
		if(position != -1){
			appointCells[position] = tapCell;
			tapCell.AppointCell(true);
		}
		
	}
}
