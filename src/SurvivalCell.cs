/*
 * Survival board piece that owns a prefab object whose world place is derived from its row and
 * column, and whose colour marks its type. Move calls change row or col at once, wrapping around
 * the board edge, and tween the object to the new place. EliminateCell removes a cell at the given
 * coordinates from the map and shrinks it, and when the shrink ends it reports to the map and
 * destroys the object.
 */
using UnityEngine;
using DG.Tweening;

public class SurvivalCell {
	public int row;
	public int col;
	public int type;
	private GameObject cellObj;
	private Renderer cellMark;
	public SurvivalCell(int _row, int _col, int _type) {
		row = _row;
		col = _col;
		cellObj = GameObject.Instantiate(Resources.Load("Survival/SurvivalCell")) as GameObject;
		cellObj.name = string.Format("SurvivalCell_{0}_{1}", row, col);
		// With maxCol 6 and maxRow 6, row 2 col 0 sits at x = 0 - 3 + 0.5 = -2.5, z = -2 + 3 = 1;
		// MoveToMap and the Move methods repeat this formula.
		cellObj.transform.position = new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 1, (row * -1) + SurvivalMap.maxRow/2f);
		cellMark = cellObj.transform.Find("Cube").GetComponent<Renderer>();
		SetType(_type);
	}
	
	/// <summary>
	/// Type 0 is red, 1 green, 2 blue, and any other value magenta.
	/// </summary>
	public void SetType(int _type) {		
		type = _type;
		if(_type == 0) {
			cellMark.material.color = Color.red;
		}else if(_type == 1){
			cellMark.material.color = Color.green;
		}else if(_type == 2){
			cellMark.material.color = Color.blue;
		}else{
			cellMark.material.color = Color.magenta;
		}
	}
	
	public void SetPosition(Vector3 _pos){
		cellObj.transform.position = _pos;
	}
	
	/// <summary>
	/// Tweens to the grid place for the current row and col over 0.25 s, then runs _action if one
	/// was given.
	/// </summary>
	public void MoveToMap(System.Action _action){
		cellObj.transform.DOMove(new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 1, (row * -1) + SurvivalMap.maxRow/2f), 0.25f).OnComplete(()=>{
			if(_action != null){
				_action();
			}
			
		});
	}
	/// <summary>
	/// Up and Down move only cells in column line, and Left and Right only cells in row line; each
	/// moving cell raises the map's moving flag first.
	/// </summary>
	public void MoveAction(Dir dir, int line) {
		if(dir == Dir.Up &&  line == col) {
			if(!SurvivalMap.instance.moving) {
				SurvivalMap.instance.moving = true;
			}
			MoveUp();
		} 
		if(dir == Dir.Down && line == col) {
			if(!SurvivalMap.instance.moving) {
				SurvivalMap.instance.moving = true;
			}
			MoveDown();
		} 
		if(dir == Dir.Left && line == row) {
			if(!SurvivalMap.instance.moving) {
				SurvivalMap.instance.moving = true;
			}
			MoveLeft();
		} 
		if(dir == Dir.Right && line == row) {
			if(!SurvivalMap.instance.moving) {
				SurvivalMap.instance.moving = true;
			}
			MoveRight();
		}
	}
	
	public void MoveUp() {
		// Row 0 moving up wraps to maxRow - 1; the stored row changes at once while the object
		// takes 0.5 s to arrive.
		row -= 1;
		if(row < 0) {
			row = SurvivalMap.maxRow - 1;
		}
		
		Vector3 target = new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 1, (row * -1) + SurvivalMap.maxRow/2f);
		MoveToTarget(target);
	}
	
	public void MoveDown() {
		row += 1;
		if(row >= SurvivalMap.maxRow) {
			row = 0;
		}
		Vector3 target = new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 1, (row * -1) + SurvivalMap.maxRow/2f);
		MoveToTarget(target);
	}
	
	public void MoveLeft() {
		col -= 1;
		if(col < 0) {
			col = SurvivalMap.maxCol - 1;
		}
		Vector3 target = new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 1, (row * -1) + SurvivalMap.maxRow/2f);
		MoveToTarget(target);
	}
	
	public void MoveRight() {
		col += 1;
		if(col >= SurvivalMap.maxCol) {
			col = 0;
		}
		Vector3 target = new Vector3(col - SurvivalMap.maxCol / 2f + 0.5f, 1, (row * -1) + SurvivalMap.maxRow/2f);
		MoveToTarget(target);
	}
	
	/// <summary>
	/// Tween of 0.5 s with no callback.
	/// </summary>
	public void MoveToTarget(Vector3 target) {
		 cellObj.transform.DOMove(target, 0.5f);

	}

	public void EliminateCell(CellStatus _cell) {
		// Only the cell whose current row and col equal _cell's reacts; it leaves the map at once
		// and shrinks to 0.01 over 0.5 s before MatchAnimComplete runs.
		if(_cell.row == row && _cell.col == col) {
			SurvivalMap.instance.RemoveSurvivalCell(this);
			cellObj.transform.DOScale(Vector3.one * 0.01f, 0.5f).OnComplete(MatchAnimComplete);
		}
	}
	private void MatchAnimComplete () {
		SurvivalMap.instance.MatchAnimComplete();
		GameObject.Destroy(cellObj);
	}
}
