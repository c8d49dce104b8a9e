/*
 * Shows a full-screen clickable backdrop one depth below the topmost dialog panel, or below
 * UI_LAYER_DIALOG when no dialog is open, and runs a stored callback on click. When asked to hide
 * while a dialog is still open, it moves under that dialog and makes clicks close it instead.
 */
using UnityEngine;

class UIMask : MyUIWidget
{
	EventDelegate.Callback mMaskCallBack;
	public int mDepth;
	UIPanel mPanel;
	
	public void ShowWithDepth(int _depth, EventDelegate.Callback _callBack){
		MyUIWidget dialogLayer = UIManager.GetInstance().PeekDialogLayer();
		if(dialogLayer != null){
			mDepth = dialogLayer.uiObj.GetComponent<UIPanel>().depth - 1;
		}
		else{
			mDepth = UI_LAYER_DIALOG - 1;
		}
		mMaskCallBack = _callBack;
		ShowSelf();
	}

	void OnClickBtnMask(){
		if(mMaskCallBack != null){
			mMaskCallBack();
		}
	}
	
	UIButton btnMask;
	protected override bool OnInit(GameObject parent){
		if (!CreateByRes("UI/ui_mask")){
			return false;
		}
		
		mPanel = wgInstance.GetComponent<UIPanel>();
		
		btnMask = wgInstance.transform.Find("sp_bg").GetComponent<UIButton>();
		UISprite spBg = btnMask.GetComponent<UISprite>();
		// Sized once here to the screen so that a click anywhere outside a dialog lands on the
		// backdrop.
		spBg.width = Screen.width;
		spBg.height = Screen.height;
		
		EventDelegate.Add(btnMask.onClick, OnClickBtnMask);
		return true;
	}
	protected override void OnShowSelf(){
		wgInstance.GetComponent<UIPanel>().depth = mDepth;
	}
	
	protected override bool BeginHideSelf(){
		MyUIWidget dialogLayer = UIManager.GetInstance().PeekDialogLayer();
		if(dialogLayer != null){
			mDepth = dialogLayer.uiObj.GetComponent<UIPanel>().depth - 1;
			// Next click closes this remaining dialog; returning true reports the mask stayed up
			// for it.
			mMaskCallBack = dialogLayer.HideSelf;
			ShowSelf();
			return true;
		}
		return false;
	}
	protected override void OnHideSelf(){
		mMaskCallBack = null;
		// Cleared so a stale callback can't fire on a later click.
		mPanel.depth = 0;
	}

	protected override bool OnRefresh(){
		return true;
	}
	protected override void OnFinish(){
	}
}
