using UnityEngine;
using System.Collections;

/// <summary>
/// A slot that explodes. bombType is the slot's facing and is kept in slotData.bombType, so what
/// a subclass sets is what RotateDir and a saved level read back.
/// </summary>
public class BombSlotBase : BattleFieldSlot {
	
	public BombType bombType
	{
		get
		{
			return (BombType)slotData.bombType;
		}
		set
		{
			slotData.bombType = (int)value;
		}
	}
	
	public BombSlotBase(SlotData _slotData) : base(_slotData)
	{
	}
	
	/// <summary>
	/// Explodes the slot and leaves a blank slot in its cell. _attackData may be null (a
	/// long tap).
	/// </summary>
	public virtual void Bomb(AttackData _attackData)
	{
		Devour.instance.PlayExplosionEffect(slotParent.transform.position);
		
		BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(slotData.row, slotData.col, (int)SlotType.Blank);
		
		PlayBombAnimation();
	}
	
	private void PlayBombAnimation()
	{
		Hashtable args = new Hashtable();
		args.Add("easetype", iTween.EaseType.easeOutSine);
		args.Add("time", 0.25f);
		args.Add("amount", Vector3.one * 0.8f);
		// Devour's DestroyGameObject receives slotParent when the punch ends.
		args.Add("oncomplete", "DestroyGameObject");
		args.Add("oncompletetarget", Devour.instance.gameObject);
		args.Add("oncompleteparams", slotParent);
		iTween.PunchScale(slotParent, args);
	}
}
