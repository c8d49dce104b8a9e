using UnityEngine;

/// <summary>
/// A bomb that only explodes: a piece that reaches it sets it off (the base Bomb) and ends there.
/// </summary>
public class FatalBombSlot : BombSlotBase {
	
	public FatalBombSlot(SlotData _slotData) : base(_slotData)
	{
	}
	
	protected override void GenSlotElement()
	{
		symbolColor = Color.black;
		
		slotSymbol = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		slotSymbol.name = "SlotSymbol";
		slotSymbol.transform.GetComponent<Renderer>().material.color = symbolColor;
		slotSymbol.transform.parent = slotParent.transform;
		slotSymbol.transform.localScale = Vector3.one * 0.6f;
		slotSymbol.transform.localPosition = Vector3.zero;
	}
}
