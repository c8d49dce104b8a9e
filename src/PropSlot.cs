/*
 * Battle slot with hit points whose symbol shader value _Amount grows with lost health. Bomb sets
 * that value, plays the explosion, replaces the grid cell with a blank slot and punches this
 * slot's object, which Devour.instance's DestroyGameObject receives when the punch ends.
 */
using UnityEngine;
using System.Collections;

public class PropSlot : BattleFieldSlot {
	/// <summary>
	/// HP at construction, the base for the lost-health fraction in Bomb.
	/// </summary>
	private int maxHP;
	public PropSlot(SlotData _slotData) : base(_slotData){
		slotData.damage = 1;
		maxHP = slotData.hp;
	}

	public void Bomb(AttackData _attackData){
		float amount = 0;
		// With maxHP 4 and hp 1, amount is 3 / 4 * 0.5 = 0.375; full health keeps 0 without
		// dividing, and hp between 0 and maxHP gives 0 to 0.5.
		if(maxHP != slotData.hp){
			//計算Amount
			amount = (float)(maxHP - slotData.hp) / maxHP * 0.5f;
		}
		slotSymbol.transform.GetComponent<Renderer>().material.SetFloat("_Amount", amount);
		
		Devour.instance.PlayExplosionEffect(slotParent.transform.position);
		
		// The cell is replaced with a blank while this slot's object still plays its punch
		// before being destroyed.
		BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(slotData.row, slotData.col ,(int)SlotType.Blank);
		
		PlayBombAnimation();
	}
	
	protected override void GenSlotElement(){
		symbolColor = Color.green;
		// The symbol is a new copy of the SlotSymbol prefab, tinted green and starting at _Amount
		// 0.
		slotSymbol = GameObject.Instantiate(Resources.Load("Prefabs/SlotSymbol")) as GameObject;
		slotSymbol.transform.GetComponent<Renderer>().material.SetColor("_Color", symbolColor);
		slotSymbol.transform.GetComponent<Renderer>().material.SetFloat("_Amount", 0);
		slotSymbol.transform.parent = slotParent.transform;
		slotSymbol.transform.localScale = Vector3.one * 0.8f;
		slotSymbol.transform.localPosition = Vector3.zero;
	}
	
	
	private void PlayBombAnimation(){ 
		Hashtable args = new Hashtable(); 
		args.Add("easetype", iTween.EaseType.easeOutSine); 
		args.Add("time", 0.25f);
		args.Add ("amount", Vector3.one * 0.8f); 
		args.Add("oncomplete", "DestroyGameObject"); 
		args.Add("oncompletetarget", Devour.instance.gameObject); //Call Script
		args.Add("oncompleteparams", slotParent); 
		iTween.PunchScale(slotParent, args);
	}
}
