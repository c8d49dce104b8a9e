/*
 * Keeps a row of five preview cells beside a root point and fills random empty map cells on
 * request. GenerateRandomCells adds to a pending count and starts a chain only when none was
 * running. Each step picks a random cell of type -1, marks it and has the map generate it; the
 * callback decrements the count, unmarks the cell, refreshes the map and runs the match check,
 * whose completion starts the next step while the count stays above zero. Pop hands out the front
 * preview cell and refills the row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SurvivalGenerator {
	private float interval = 4f;
	private Queue<SurvivalCell> alternativeCells;
	private GameObject generatorRoot;
	private float timer;
	/// <summary>
	/// Cells still to generate; set to 0 when no empty cell remains, dropping any left.
	/// </summary>
	private int queueAmount = 0;
	public SurvivalGenerator (Vector3 _pos) {

		generatorRoot = new GameObject("Generator");
		generatorRoot.transform.position = _pos;
		Init();
	}
	
	public void Update () {

	}

	private void Init () {
		alternativeCells = new Queue<SurvivalCell>();
		for(int i = 0; i < 5; i++) {
			// Random types are 0 to 2, as the int Random.Range excludes its max; cell i sits at
			// the root's local (-i, 0, 0), so the five span 4 units.
			SurvivalCell cell = new SurvivalCell(0, 0, Random.Range(0, 3));
			cell.SetPosition(generatorRoot.transform.TransformPoint(new Vector3(i * - 1, 0, 0)));
			alternativeCells.Enqueue(cell);
		}
		timer = 0f;
		queueAmount = 0;
	}

	public void GenerateRandomCells(int _amount)
	{
		queueAmount += _amount;
		// A chain still running takes the new requests after its match check, so only an idle
		// generator starts one.
		if(queueAmount == _amount)
			GenerateCellAction();
	}
	
	private void GenerateCellAction()
	{
		List<CellStatus> emptyCells = new List<CellStatus>();
		CellStatus cell;
		CellStatus[,] map = SurvivalMap.instance.map;
		int row = map.GetLength(0);
		int col = map.GetLength(1);
		for (int rowIndex = 0; rowIndex < row; rowIndex++) {
			for (int colIndex = 0; colIndex < col; colIndex++) {
				cell = map[rowIndex, colIndex];
				// A type of -1 marks an empty board cell.
				if(cell.type == -1)
				{
					emptyCells.Add(cell);
				}
			}
		}

		CellStatus _selectedCell = null;
		if(emptyCells.Count > 0)
		{
			int randomIndex = Random.Range(0, emptyCells.Count);
			_selectedCell = emptyCells[randomIndex];
			emptyCells.RemoveAt(randomIndex);
		}

		if(_selectedCell == null)
		{
			// With no empty cell the chain stops and pending requests are dropped.
			queueAmount = 0;
			return;
		}

		// Marked before generating; the callback clears the mark.
		_selectedCell.AppointCell(true);
		SurvivalMap.instance.GenerateCell(_selectedCell, ()=>{
			CallBack(_selectedCell);
		});
	}
	
	
	private void CallBack(CellStatus _cellStatus){
		// The next step waits for the match check to finish, so a match is handled before another
		// cell appears.
		queueAmount--;
		_cellStatus.AppointCell(false);
		SurvivalMap.instance.UpdateMap();
		SurvivalMap.instance.CheckMatch(() =>{
			if(queueAmount > 0)
			{
				GenerateCellAction();
			}
		});
	}

	public SurvivalCell Pop() {
		// Every dequeue here is matched by an enqueue, so the row keeps the five cells Init made.
		if(alternativeCells.Count > 0) {

			SurvivalCell dequeueCell = alternativeCells.Dequeue();
			SurvivalCell cell = new SurvivalCell(0, 0, Random.Range(0, 3));
			Vector3 pos = generatorRoot.transform.position;
			// The new cell starts 10 units along world -x from the root, so OrderCells slides it
			// into the fifth slot while the others shift one slot toward the root.
			pos.x = pos.x - 10f;
			cell.SetPosition(pos);
			alternativeCells.Enqueue(cell);
			OrderCells();
			return dequeueCell;
		}
		return null;
	}

	private void OrderCells() {
		if(alternativeCells == null || alternativeCells.Count == 0) {
			return;
		}
		float index = 0;
		// Each queued cell tweens to the slot for its queue position, the front one to the root.
		foreach(SurvivalCell cell in alternativeCells ) {
			cell.MoveToTarget(generatorRoot.transform.TransformPoint(new Vector3(index * - 1, 0, 0)));
			index++;
		}
	}
}
