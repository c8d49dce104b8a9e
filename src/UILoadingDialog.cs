/*
 * A full-screen loading panel built without a parent from "UI/ui_loading". ShowWithMsg stores the
 * text before ShowSelf so that OnShowSelf can put it on the label. Hiding resets the text to
 * "loading...", so a later plain show displays the default.
 */
using UnityEngine;

class UILoadingDialog:MyUIWidget{
	private UISprite spBg;
	private UILabel labelMsg;
	private string mMsg;
	

	public UILoadingDialog():base(){
		mMsg = "loading...";
	}
	
	public void ShowWithMsg(string _msg){
		mMsg = _msg;
		ShowSelf();
	}
	
	protected override bool OnInit(GameObject parent){
		if(false == CreateByRes("UI/ui_loading",null))
			return false;
		
		spBg = wgInstance.transform.Find("sp_bg").GetComponent<UISprite>();
		labelMsg = wgInstance.transform.Find("label_msg").GetComponent<UILabel>();
		
		// The background is sized to the screen once, at init.
		spBg.width = Screen.width;
		spBg.height = Screen.height;
		
		return true;
	}
	
	protected override void OnShowSelf(){
		labelMsg.text = mMsg;
	}
	
	protected override void OnHideSelf(){
		mMsg = "loading...";
	}
	
	protected override bool OnRefresh(){
		return true;
	}
	
	protected override void OnFinish(){

	}
	
	void OnClickBtnCancel(){
		HideSelf();
	}
}
