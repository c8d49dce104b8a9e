/*
 * Holds one singleton grid of battlefield slots, indexed [row, col], with mapY rows and mapX
 * columns. CreateBattleField must run first: it builds a parent "Zone" object centred on the
 * origin, a background quad for each cell, and a slot for each cell from the factory. The Move
 * methods rotate the movable slots of one row or column by one place, wrapping at the ends. They
 * then write each slot's new row and col and call MoveTo. CleanBattleFieldZone destroys every slot
 * and the zone, and the grid can then be built again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleFieldZone {
	
	
	/// <summary>
	/// Distance in world units between neighbouring cell centres.
	/// </summary>
	public static float slotSize = 1.25f;
	
	public BattleFieldSlot[,] battleFieldZone;
	
	public GameObject zone;
	public GameObject nextSlotParent;
	
	int mapX;
	int mapY;
	
	static BattleFieldZone instance;
	
	public static BattleFieldZone GetInstance()
	{
		if(instance == null)
			instance = new BattleFieldZone();
		
		return instance;
	}
	
	public void CreateBattleField(int _mapX, int _mapY, SlotData[,] battleField)
	{
		mapX = _mapX;
		
		mapY = _mapY;
		
		zone = new GameObject("Zone");
		
		zone.transform.localScale = Vector3.one;
		
		// This centres the grid on the origin. For example, with mapX = mapY = 5 the zone sits at
		// (-2.5, 2.5), and cells run toward +x by column and toward -y by row, from (0,0) to
		// (5,-5) local.
		zone.transform.localPosition = new Vector3((mapX - 1) * slotSize / -2f,(mapY -1) * slotSize / 2f,0);
		
		nextSlotParent = new GameObject("NextSlotParent");
		
		nextSlotParent.transform.parent = zone.transform;
		
		nextSlotParent.transform.localScale = Vector3.one;
		
		// This places the holder 2 units right of the last column; with mapX = 5 it sits at local
		// x = 4 * 1.25 + 2 = 7.
		nextSlotParent.transform.localPosition = new Vector3((mapX - 1) * slotSize + 2f,0,0);
		
		// The first dimension is the row (mapY) and the second is the column (mapX). The
		// battleField argument uses the same order.
		battleFieldZone = new BattleFieldSlot[mapY,mapX];
		
		for(int i = 0; i < mapX ; i++)
		{
			for(int j = 0; j < mapY ; j++)
			{ 
				CreateSlotBg(j,i);

				battleFieldZone[j,i] = BattleFieldSlotFactory.CreateSlot(battleField[j,i]);
				
				battleFieldZone[j,i].BindToBattleFieldZone(zone.transform);
			}
		}
	}
	
	public void CleanBattleFieldZone()
	{
		for(int i = 0; i < mapX ; i++)
		{
			for(int j = 0; j < mapY ; j++)
			{
				if(battleFieldZone[j,i] != null)
					battleFieldZone[j,i].DestroySlot();
			}
		}
		
		GameObject.Destroy(zone);
		// After this, GetBattleFieldSlot returns null until CreateBattleField runs again.
		battleFieldZone = null;
	}
	
	/// <summary>
	/// The default is a blank slot; the old slot is destroyed before the new one takes its
	/// cell.
	/// </summary>
	public void ReplaceWithSpecificSlot(int _row, int _col, int _slotType =(int)SlotType.Blank)
	{
		// The data is built before the old slot is destroyed, and the new slot is then bound under
		// the same zone.
		SlotData data = BattleFieldSlotFactory.CreateSlotData(_row, _col, (SlotType)_slotType);
		
		battleFieldZone[_row,_col].DestroySlot();
		
		battleFieldZone[_row,_col] = BattleFieldSlotFactory.CreateSlot(data);
		battleFieldZone[_row,_col].BindToBattleFieldZone(zone.transform);
	}
	
	public void ReplaceWithSpecificSlot(BattleFieldSlot _slot)
	{
		// The slot's own row and col in its slotData pick the cell it replaces.
		battleFieldZone[_slot.slotData.row, _slot.slotData.col].DestroySlot();
		
		battleFieldZone[_slot.slotData.row, _slot.slotData.col] = _slot;
		
		battleFieldZone[_slot.slotData.row, _slot.slotData.col].BindToBattleFieldZone(zone.transform);
	}
	
	public BattleFieldSlot GetBattleFieldSlot(int _row, int _col)
	{
		// Returns null before creation or after cleanup. Indices are not range-checked.
		if(battleFieldZone == null || battleFieldZone.Length <= 0)
			return null;

		return battleFieldZone[_row,_col];
	}
	
	public Vector3 GetSlotPosition(int _row, int _col, bool _isLocal = false)
	{
		// Column maps to +x and row to -y. For example, row 2, col 3 gives local (3.75, -2.5, 0).
		// Without _isLocal the point is turned into world space through the zone.
		Vector3 pos = new Vector3(_col * slotSize, _row * slotSize * -1f, 0f);
		
		if(_isLocal)
			return pos;
		
		return zone.transform.TransformPoint(pos);
	}
	
	/// <summary>
	/// Movable slots in the row each shift one column right, and the rightmost movable slot wraps
	/// to the first movable cell. Fixed slots keep their cells and are jumped over; for example, A,
	/// X(fixed), B, C becomes C, X, A, B.
	/// </summary>
	public void MoveRight(int _line)
	{
		List<BattleFieldSlot> lineMap = new List<BattleFieldSlot>();
		for(int i = 0; i < mapX; i++)
		{
			if(!battleFieldZone[_line,i].canMove)
				continue;
			
			lineMap.Add(battleFieldZone[_line,i]);
		}
		
		lineMap = MoveHigh(lineMap);
		
		if(lineMap != null)
		{
			int index = 0;
			for(int i = 0; i < mapX; i++)
			{
				if(!battleFieldZone[_line,i].canMove)
					continue;
				
				// The row and col are rewritten before MoveTo so that the slot travels to its new
				// cell.
				lineMap[index].slotData.row = _line;
				
				lineMap[index].slotData.col = i;
				
				battleFieldZone[_line,i] = lineMap[index]; 
				battleFieldZone[_line,i].MoveTo(battleFieldZone[_line,i].slotData.row, battleFieldZone[_line,i].slotData.col);
				
				index++;
			}
		}
	}
	
/// <summary>
/// Mirror of MoveRight: movable slots shift one column left, and the leftmost wraps to the last
/// movable cell.
/// </summary>
public void MoveLeft(int _line)
	{
		List<BattleFieldSlot> lineMap = new List<BattleFieldSlot>();
		for(int i = 0; i < mapX; i++)
		{
			if(!battleFieldZone[_line,i].canMove)
				continue;
			
			lineMap.Add(battleFieldZone[_line,i]);
		}
		
		lineMap = MoveLow(lineMap);
		
		if(lineMap != null)
		{
			int index = 0;
			for(int i = 0; i < mapX; i++)
			{
				if(!battleFieldZone[_line,i].canMove)
					continue;
				
				lineMap[index].slotData.row = _line;
				
				lineMap[index].slotData.col = i;
				
				battleFieldZone[_line,i] = lineMap[index]; 
				battleFieldZone[_line,i].MoveTo(battleFieldZone[_line,i].slotData.row, battleFieldZone[_line,i].slotData.col);
				
				index++;
			}
		}
	}
	
	/// <summary>
	/// Here _line is a column index. Movable slots shift to the next higher row, which is lower on
	/// screen, and the bottom one wraps to the top.
	/// </summary>
	public void MoveDown(int _line)
	{
		List<BattleFieldSlot> lineMap = new List<BattleFieldSlot>();
		for(int i = 0; i < mapY; i++)
		{
			if(!battleFieldZone[i,_line].canMove)
				continue;
			
			lineMap.Add(battleFieldZone[i,_line]);
		}
		
		lineMap = MoveHigh(lineMap);
		
		if(lineMap != null)
		{
			int index = 0;
			for(int i = 0; i < mapY; i++)
			{
				if(!battleFieldZone[i,_line].canMove)
					continue;
				
				lineMap[index].slotData.row = i;
				
				lineMap[index].slotData.col = _line;
				
				battleFieldZone[i,_line] = lineMap[index]; 
				battleFieldZone[i,_line].MoveTo(battleFieldZone[i,_line].slotData.row, battleFieldZone[i,_line].slotData.col);
				
				index++;
			}
		}
	}
	
	/// <summary>
	/// Mirror of MoveDown: movable slots in column _line shift one row up, and the top one wraps to
	/// the bottom.
	/// </summary>
	public void MoveUp(int _line)
	{
		List<BattleFieldSlot> lineMap = new List<BattleFieldSlot>();
		for(int i = 0; i < mapY; i++)
		{
			if(!battleFieldZone[i,_line].canMove)
				continue;
			
			lineMap.Add(battleFieldZone[i,_line]);
		}
		
		lineMap = MoveLow(lineMap);
		
		if(lineMap != null)
		{
			int index = 0;
			for(int i = 0; i < mapY; i++)
			{
				if(!battleFieldZone[i,_line].canMove)
					continue;
				
				lineMap[index].slotData.row = i;
				
				lineMap[index].slotData.col = _line;
				
				battleFieldZone[i,_line] = lineMap[index]; 
				battleFieldZone[i,_line].MoveTo(battleFieldZone[i,_line].slotData.row, battleFieldZone[i,_line].slotData.col);
				
				index++;
			}
		}
	}
	
	/// <summary>
	/// Rotates the list in place one step toward higher indices, so [A, B, C] becomes [C, A, B].
	/// The last item is saved first because the loop overwrites from the end.
	/// </summary>
	List<BattleFieldSlot> MoveHigh (List<BattleFieldSlot> _lineMap)
	{
		BattleFieldSlot tempMap = _lineMap[_lineMap.Count -1];
		
		for(int i = _lineMap.Count -1; i >= 0; i--)
		{
			if(i == 0)
				_lineMap[i] = tempMap;
			else
				_lineMap[i] = _lineMap[i - 1];
		}
		
		return _lineMap;
	}
	
	/// <summary>
	/// Rotates the list in place one step toward lower indices, so [A, B, C] becomes [B, C, A].
	/// </summary>
	List<BattleFieldSlot> MoveLow (List<BattleFieldSlot> _lineMap)
	{
		BattleFieldSlot tempMap = _lineMap[0];
		
		for(int i = 0; i < _lineMap.Count; i++)
		{
			if( i == _lineMap.Count -1)
				_lineMap[i] = tempMap;
			else 
				_lineMap[i] = _lineMap[i + 1]; 
		}
		
		return _lineMap;
	}
	
	private void CreateSlotBg(int _row, int _col)
	{
		GameObject g = GameObject.CreatePrimitive(PrimitiveType.Quad);
		
		g.transform.GetComponent<Renderer>().material.color = Color.white;
		
		g.transform.parent = zone.transform; 
		
		// 1.15 is smaller than the 1.25 slot spacing, so each background quad leaves a 0.1 gap to
		// its neighbours.
		g.transform.localScale = Vector3.one * 1.15f;
		
		Vector3 pos = GetSlotPosition(_row, _col, true);
		
		// This offsets the quad to z = 1, away from the slots at z = 0.
		pos.z = 1f;
		
		g.transform.localPosition = pos;
	}
}
