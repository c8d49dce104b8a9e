/*
 * Battle slot showing a pipe piece whose shape and turn come from slotData.pipeType. The
 * constructor builds the symbol through GenPipeSymbol, which swaps in a copy of the straight or
 * bent pipe template from LevelDataManager and then turns the holder. RotateDir steps the type
 * within its group and only re-turns the holder. Bomb plays the explosion effect at the slot and
 * changes nothing else.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PipeSlot : BattleFieldSlot {
	public PipeSlot(SlotData _slotData) : base(_slotData){
		// GenPipeSymbol reads slotSymbol, so the holder made in GenSlotElement must already exist
		// when this body runs.
		GenPipeSymbol(_slotData.pipeType);
	}
	/// <summary>
	/// Only the explosion effect plays; the slot stays on the grid and is not replaced.
	/// </summary>
	public void Bomb(AttackData _attackData){
		Devour.instance.PlayExplosionEffect(slotParent.transform.position);
	}
	
	//歡轉Dir方向
	public void RotateDir(){
		PipeType min = PipeType.None;
		PipeType max = PipeType.None;
		// The straight pipes only cycle between each other; every other type cycles PipeUpLeft to
		// PipeDownLeft, e.g. PipeDownLeft → PipeUpLeft.
		if(slotData.pipeType == (int)PipeType.PipeHorizon || slotData.pipeType == (int)PipeType.PipeVertical){
			min = PipeType.PipeHorizon;
			max = PipeType.PipeVertical;
		}else{
			min = PipeType.PipeUpLeft;
			max = PipeType.PipeDownLeft;
		}
		// A type one past the group's max wraps to its min, e.g. PipeVertical goes back to
		// PipeHorizon.
		int pipeType = (slotData.pipeType + 1);
		if(pipeType > (int)max)
			pipeType = (int)min;
		slotData.pipeType = pipeType;
		
		// Only the holder is turned; the pipe child is not rebuilt.
		SetSymbolRotation();
	}

	/// <summary>
	/// Empty holder at 0.8 scale; the pipe copy is added later by GenPipeSymbol.
	/// </summary>
	protected override void GenSlotElement(){
		symbolColor = Color.green;

		slotSymbol = new GameObject("SlotSymbol");
		slotSymbol.transform.parent = slotParent.transform;
		slotSymbol.transform.localScale = Vector3.one * 0.8f;
		slotSymbol.transform.localPosition = Vector3.zero;
	}

	//生成管線符號
	public void GenPipeSymbol(int _pipeType){
		// Stored first because SetSymbolRotation at the end reads the type from slotData.
		slotData.pipeType = _pipeType;

		//如果已經有Symbol，則先移除Symbol
		if(slotSymbol.transform.childCount > 0){
			// Children are gathered first and then destroyed; Object.Destroy takes effect at the
			// end of the frame, so they still count as children until then.
			List<GameObject> removeChildren = new List<GameObject>(); 
			for(int i=0;i<slotSymbol.transform.childCount;i++){ 
				removeChildren.Add(slotSymbol.transform.GetChild(i).gameObject); 
			} 
			
			for(int j=removeChildren.Count-1;j>=0;j--){ 
				UnityEngine.Object.Destroy(removeChildren[j]); 
			} 
		}

		// Reset so a type not handled in SetSymbolRotation shows unturned instead of keeping the
		// previous angle.
		slotSymbol.transform.localEulerAngles = new Vector3(0,0,0);
		GameObject symbolClone = null;
		GameObject sourceSymbol = null;
		//直管
		if(_pipeType == (int)PipeType.PipeHorizon || _pipeType == (int)PipeType.PipeVertical){
			sourceSymbol = LevelDataManager.GetInstance().straightPipe;
		}else{//彎管
			sourceSymbol = LevelDataManager.GetInstance().bendPipe;
		}
		symbolClone = (GameObject)GameObject.Instantiate(sourceSymbol);
		symbolClone.transform.parent = slotSymbol.transform;
		symbolClone.transform.localScale = Vector3.one;
		symbolClone.transform.localPosition = Vector3.zero;
		symbolClone.SetActive(true);

		SetSymbolRotation();
	}

	
	//轉方向 Pipe符號
	private void SetSymbolRotation(){
		if(slotData.pipeType == (int)PipeType.PipeUpRight){
			slotSymbol.transform.localEulerAngles = new Vector3(0,0,0);
		}else if(slotData.pipeType == (int)PipeType.PipeDownLeft){
			slotSymbol.transform.localEulerAngles = new Vector3(0,0,180);
		}else if(slotData.pipeType == (int)PipeType.PipeUpLeft){
			slotSymbol.transform.localEulerAngles = new Vector3(0,0,90);
		}else if(slotData.pipeType == (int)PipeType.PipeDownRight){
			slotSymbol.transform.localEulerAngles = new Vector3(0,0,-90);
		}else if(slotData.pipeType == (int)PipeType.PipeHorizon){
			slotSymbol.transform.localEulerAngles = new Vector3(0,0,0);
		}else if(slotData.pipeType == (int)PipeType.PipeVertical){
			slotSymbol.transform.localEulerAngles = new Vector3(0,0,90);
		}
	}
	
	/// <summary>
	/// Punches slotParent by 0.8 per axis for 0.25 s, after which iTween calls DestroyGameObject on
	/// Devour.instance's object with slotParent as its argument.
	/// </summary>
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
