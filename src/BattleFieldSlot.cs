using UnityEngine;

/// <summary>
/// One cell of the board: its data and the objects that show it. A plain BattleFieldSlot is the
/// blank cell (SlotType.Blank). slotParent holds everything the slot shows; GenSlotElement, which the
/// constructor calls, makes its symbol, so a subclass's constructor body already finds it built.
/// </summary>
public class BattleFieldSlot {
	
	public SlotData slotData;
	
	/// <summary>
	/// Row and column moves skip slots that cannot move; they keep their cells.
	/// </summary>
	public bool canMove = true;
	
	public GameObject slotParent;
	
	public GameObject slotSymbol;
	
	public Color symbolColor = Color.white;
	
	public BattleFieldSlot(SlotData _slotData)
	{
		slotData = _slotData;
		
		slotParent = new GameObject(string.Format("Slot_{0}_{1}", slotData.row, slotData.col));
		
		GenSlotElement();
	}
	
	/// <summary>
	/// The blank cell shows nothing: an empty symbol.
	/// </summary>
	protected virtual void GenSlotElement()
	{
		slotSymbol = new GameObject("SlotSymbol");
		slotSymbol.transform.parent = slotParent.transform;
		slotSymbol.transform.localScale = Vector3.one;
		slotSymbol.transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Puts the slot in its cell (slotData.row, slotData.col) of the zone.
	/// </summary>
	public void BindToBattleFieldZone(Transform _zone)
	{
		slotParent.transform.parent = _zone;
		slotParent.transform.localScale = Vector3.one;
		slotParent.transform.localRotation = Quaternion.identity;
		MoveTo(slotData.row, slotData.col);
	}
	
	/// <summary>
	/// Shows the slot, not yet on the board, at the next-slot place.
	/// </summary>
	public void BindToNextSlotParent(Transform _nextSlotParent)
	{
		slotParent.name = "NextSlot";
		slotParent.transform.parent = _nextSlotParent;
		slotParent.transform.localScale = Vector3.one;
		slotParent.transform.localRotation = Quaternion.identity;
		slotParent.transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Moves the slot's objects to the cell at once; the caller has already set slotData.
	/// </summary>
	public void MoveTo(int _row, int _col)
	{
		slotParent.name = string.Format("Slot_{0}_{1}", _row, _col);
		slotParent.transform.localPosition = BattleFieldZone.GetInstance().GetSlotPosition(_row, _col, true);
	}
	
	/// <summary>
	/// The slot leaves its cell and its objects go at the end of the frame. On Devour's board a
	/// bomb leaves its cell by exploding, and its objects still play the 0.25 to 0.35 s punch that
	/// ends in Devour.DestroyGameObject, so they go half a second later at the latest.
	/// </summary>
	public virtual void DestroySlot()
	{
		SlotType type = (SlotType)slotData.slotType;
		bool explodes = type == SlotType.OriginBomb || type == SlotType.FatalBomb || type == SlotType.PropBomb || type == SlotType.SplitBomb;
		
		GameObject.Destroy(slotParent, explodes && Devour.instance != null ? 0.5f : 0f);
	}
	
	/// <summary>
	/// Lets the slots clone their objects as a MonoBehaviour would.
	/// </summary>
	protected static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
	{
		return UnityEngine.Object.Instantiate(_original, _position, _rotation);
	}
}
