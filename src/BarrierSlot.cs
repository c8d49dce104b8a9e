using UnityEngine;

/// <summary>
/// A wall: a bomb piece that reaches it ends there. It moves with its row and column like any
/// slot; only origin bombs keep their cells.
/// </summary>
public class BarrierSlot : BattleFieldSlot {
	
	public BarrierSlot(SlotData _slotData) : base(_slotData)
	{
	}
	
	protected override void GenSlotElement()
	{
		symbolColor = Color.gray;
		
		slotSymbol = GameObject.CreatePrimitive(PrimitiveType.Cube);
		slotSymbol.name = "SlotSymbol";
		slotSymbol.transform.GetComponent<Renderer>().material.color = symbolColor;
		slotSymbol.transform.parent = slotParent.transform;
		slotSymbol.transform.localScale = Vector3.one * 0.8f;
		slotSymbol.transform.localPosition = Vector3.zero;
	}
}
