/*
 * A battle-field window built from the "UI/ui_battlefield_zone" resource: OnInit loads it at
 * window depth and InitComponents then wires its controls. The menu button hides the window and
 * starts loading the level-select scene, and the generate button calls
 * Devour.instance.ReplaceNextSlot. Four direction toggles sit in a grid that starts hidden, and
 * each reports its state by index to SetCrossBombPieces. SetCrossBombToggle lets other code set
 * those toggles from a list of four flags.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

class UIBattleFieldZone :MyUIWidget{
 private UIPanel mPanel;
	private UIButton btnMenu;
	private UIButton btnGenerate;
	private UIGrid grid;
	private UIToggle btnUp;
	private UIToggle btnDown;
	private UIToggle btnLeft;
	private UIToggle btnRight;

	public UIBattleFieldZone(){
	}
	
	protected override bool OnInit(GameObject parent){
		if (false == CreateByRes("UI/ui_battlefield_zone",parent))
			return false;
		SetPanelDepth(UI_LAYER_WINDOW);
		mPanel = wgInstance.GetComponent<UIPanel>();
		
		InitComponents();
		
		return true;
	}
	
	private void InitComponents(){
		btnMenu = mPanel.transform.Find("anchor_top_left/btn_menu").GetComponent<UIButton>();
		// Clear before Add leaves this lambda as the button's only click handler.
		btnMenu.onClick.Clear();
		EventDelegate.Add(btnMenu.onClick,()=>{
			HideSelf();
			GameStateManager.instance.BeginLoadSceneSelectLevel();
		});

		btnGenerate = mPanel.transform.Find("anchor_top_right/btn_generate").GetComponent<UIButton>();
		btnGenerate.onClick.Clear();
		// Clicking the button runs the current Devour.instance.ReplaceNextSlot; no check is made
		// first.
		EventDelegate.Add(btnGenerate.onClick,()=>Devour.instance.ReplaceNextSlot());

		grid = mPanel.transform.Find("anchor_top_center/Grid").GetComponent<UIGrid>();
		btnUp = mPanel.transform.Find("anchor_top_center/Grid/ToggleUp").GetComponent<UIToggle>();
		btnUp.onChange.Clear();
		EventDelegate.Add(btnUp.onChange,OnClickBtnUp);
		btnDown = mPanel.transform.Find("anchor_top_center/Grid/ToggleDown").GetComponent<UIToggle>();
		btnDown.onChange.Clear();
		EventDelegate.Add(btnDown.onChange,OnClickBtnDown);
		btnLeft = mPanel.transform.Find("anchor_top_center/Grid/ToggleLeft").GetComponent<UIToggle>();
		btnLeft.onChange.Clear();
		EventDelegate.Add(btnLeft.onChange,OnClickBtnLeft);
		btnRight = mPanel.transform.Find("anchor_top_center/Grid/ToggleRight").GetComponent<UIToggle>();
		btnRight.onChange.Clear();
		EventDelegate.Add(btnRight.onChange,OnClickBtnRight);

		// The direction toggles start hidden together with their grid.
		grid.gameObject.SetActive(false);
	}

	protected override void OnShowSelf(){
	}
	
	protected override void OnHideSelf(){
	}
	
	protected override bool OnRefresh(){
		return true;
	}
	
	protected override void OnFinish(){
	}

	private void OnClickBtnUp(){
		// The indices 0 to 3 for up, down, left and right match the positions SetCrossBombToggle
		// reads from its list.
		SetCrossBombPieces(0,btnUp.value);
	}
	private void OnClickBtnDown(){
		SetCrossBombPieces(1,btnDown.value);
	}
	private void OnClickBtnLeft(){
		SetCrossBombPieces(2,btnLeft.value);
	}
	private void OnClickBtnRight(){
		SetCrossBombPieces(3,btnRight.value);
	}

	private void SetCrossBombPieces(int _index,bool _value){
	}

	/// <summary>
	/// Needs at least four entries in up, down, left, right order. An entry of 1 turns its toggle
	/// on and any other value turns it off, so [1,0,0,1] leaves up and right on.
	/// </summary>
	public void SetCrossBombToggle(List<int> _pieces){
		btnUp.Set(_pieces[0]==1);
		btnDown.Set(_pieces[1]==1);
		btnLeft.Set(_pieces[2]==1);
		btnRight.Set(_pieces[3]==1);
	}
}
