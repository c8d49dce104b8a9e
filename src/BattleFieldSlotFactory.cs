using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the slot class for a slot type, and the data a new slot of that type needs.
/// </summary>
public class BattleFieldSlotFactory {
	
	/// <summary>
	/// None and Blank, and any unknown type, give the blank BattleFieldSlot.
	/// </summary>
	public static BattleFieldSlot CreateSlot(SlotData _slotData)
	{
		switch((SlotType)_slotData.slotType)
		{
		case SlotType.OriginBomb:
			return new OriginBombSlot(_slotData);
		case SlotType.FatalBomb:
			return new FatalBombSlot(_slotData);
		case SlotType.Barrier:
			return new BarrierSlot(_slotData);
		case SlotType.Pipe:
			return new PipeSlot(_slotData);
		case SlotType.PropBomb:
			return new PropSlot(_slotData);
		case SlotType.SplitBomb:
			return new SplitBombSlot(_slotData);
		default:
			return new BattleFieldSlot(_slotData);
		}
	}
	
	/// <summary>
	/// Every slot gets hp 1. An origin bomb faces Up (RotateDir refuses 0), a pipe gets a random
	/// type 1 to 6, a prop AmplifyDamage, a split bomb four random arms with at least one open.
	/// </summary>
	public static SlotData CreateSlotData(int _row, int _col, SlotType _slotType)
	{
		SlotData data = new SlotData();
		data.row = _row;
		data.col = _col;
		data.slotType = (int)_slotType;
		data.hp = 1;
		
		switch(_slotType)
		{
		case SlotType.OriginBomb:
			data.bombType = (int)BombType.Up;
			break;
		case SlotType.Pipe:
			// The integer Random.Range leaves out its upper bound.
			data.pipeType = Random.Range((int)PipeType.PipeUpLeft, (int)PipeType.PipeVertical + 1);
			break;
		case SlotType.PropBomb:
			data.propType = (int)PropType.AmplifyDamage;
			break;
		case SlotType.SplitBomb:
			data.splitPiece = new List<int>();
			while(!data.splitPiece.Contains(1))
			{
				data.splitPiece.Clear();
				for(int i = 0; i < 4; i++)
				{
					data.splitPiece.Add(Random.Range(0, 2));
				}
			}
			break;
		}
		
		return data;
	}
}
