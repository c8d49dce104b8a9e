/*
 * Pops up a short text on the tips layer: the content grows from 5% to full size in 0.1 s, waits
 * 1.5 s, shrinks back in 0.1 s and then hides the widget. The steps are chained through tween
 * finish callbacks, StartShow handing over to StartHide and StartHide to HideSelf.
 */
using UnityEngine;

class UITips : MyUIWidget {
	UIPanel mPanel;
	UILabel labelTips;
	UISprite spBg;
	
	string mMsg;
	TweenScale mTweenScale;
	GameObject layerContent;
	
	public void ShowWithMsg(string _msg){
		mMsg = _msg;
		ShowSelf();
	}

	protected override bool OnInit(GameObject parent){
		if (!CreateByRes("UI/ui_tips")){
			return false;
		}
		SetPanelDepth(UI_LAYER_TIPS);
		mPanel = wgInstance.GetComponent<UIPanel>();
		
		layerContent = wgInstance.transform.Find("anchor_top/layer_content").gameObject;
		
		spBg = layerContent.transform.Find("sp_bg").GetComponent<UISprite>();
		labelTips = layerContent.transform.Find("label_tips").GetComponent<UILabel>();
		return true;
	}
	protected override void OnShowSelf(){
		// Reset to the shrunken scale on each show so a repeated message grows again from small.
		layerContent.transform.localScale = Vector3.one * 0.05f;
		labelTips.text = mMsg;
		StartShow();
	}
	
	protected override void OnHideSelf(){
	}

	protected override bool OnRefresh(){
		return true;
	}
	protected override void OnFinish(){
	}

	private void StartShow()
	{
		mTweenScale = TweenScale.Begin(layerContent, 0.1f, Vector3.one);
		mTweenScale.delay = 0f;
		// Clearing first keeps a reused tween from also firing the previous step's handler, such
		// as HideSelf straight after the grow.
		mTweenScale.onFinished.Clear();
		EventDelegate.Add(mTweenScale.onFinished, StartHide);
	}

	private void StartHide()
	{
		mTweenScale = TweenScale.Begin(layerContent, 0.1f, Vector3.one * 0.05f);
		mTweenScale.delay = 1.5f;
		mTweenScale.onFinished.Clear();
		EventDelegate.Add(mTweenScale.onFinished, HideSelf);
	}
}
