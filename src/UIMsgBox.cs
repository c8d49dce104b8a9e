/*
 * Shows a modal message box with up to four buttons, each with a caller-given label and callback,
 * and a cancel button that hides the box always placed first. ShowWithStruct stores the message
 * and button list and shows the box. OnShowSelf then centres the used buttons, hides the rest and
 * raises the shared mask so a click outside also hides the box. MsgData wraps one prefab button
 * and hides the box before running its callback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

class UIMsgBox : MyUIWidget {
	UILabel labelMsg;
	UIWidget mGrid;
	string mMsg;
	List<MsgStruct> mMsgStructList = new List<MsgStruct>();
	List<MsgData> mMsgDataList = new List<MsgData>();
	
	protected override bool OnInit(GameObject parent){
		if (!CreateByRes("UI/ui_msg_box")){
			return false;
		}
		
		labelMsg = wgInstance.transform.Find("label_msg").GetComponent<UILabel>();
		mGrid = wgInstance.transform.Find("layer_btn").GetComponent<UIWidget>();
		
		mMsgDataList = new List<MsgData>();
		// Only four slots, btn01 to btn04, exist, so a list with more than four entries, cancel
		// included, shows just its first four.
		for(int i = 1; i < 5; i ++){
			string strName = string.Format("btn0{0}", i);
			mMsgDataList.Add(new MsgData(mGrid.transform.Find(strName).GetComponent<UIButton>()));
		}
		
		return true;
	}
	
	public void ShowWithAction(string _msg, MyDelegateFun _fun){
		MsgStruct msgStruct = new MsgStruct();
		// ShowWithStruct will insert the cancel entry into this list.
		List<MsgStruct> msgStructList = new List<MsgStruct>();
		msgStruct.btnStr = UIManager.GetInstance().myText.GetText("btn_confirm");
		msgStruct.mCallBack = _fun;
		msgStructList.Add(msgStruct);
		ShowWithStruct(_msg, msgStructList);
	}

	public void ShowWithStruct(string _msg, List<MsgStruct> _msgStruct){
		mMsg = _msg;	
		mMsgStructList = new List<MsgStruct>();

		MsgStruct msgStruct = new MsgStruct();
		msgStruct.btnStr = UIManager.GetInstance().myText.GetText("btn_cancel");
		msgStruct.mCallBack = HideSelf;
		// The caller's list is changed in place and kept as the shown list, so cancel ends up at
		// index 0.
		_msgStruct.Insert(0, msgStruct);

		mMsgStructList = _msgStruct;
		ShowSelf();
	}
	protected override void OnShowSelf(){
		labelMsg.text = mMsg;
		
		// With 2 buttons, posX = 140 + 30 * 3 = 230 and the grid shifts to -115, putting the
		// buttons at -115 and 115; with 4, posX = 170 and the grid shifts to -255.
		float posX = 140 + 30 * (4 - (mMsgStructList.Count - 1));// 按照4个按钮的距离计算
		mGrid.transform.localPosition = new Vector3(posX * (mMsgStructList.Count - 1)/-2.0f, -80, 0);

		for(int i = 0; i < mMsgDataList.Count; i ++){
			if(i < mMsgStructList.Count){
				mMsgDataList[i].mBtn.transform.localPosition = new Vector3(i * posX, 0, 0);
				mMsgDataList[i].ActiveWidget(mMsgStructList[i]);
			}
			else{
				mMsgDataList[i].InactiveWidget();
			}
		}
		
		// The mask's click callback is HideSelf, so tapping the backdrop acts like cancel.
		UIManager.GetInstance().uiMask.ShowWithDepth(UI_LAYER_BELOW_TIPS, HideSelf);
	}

	protected override void OnHideSelf(){
		UIManager.GetInstance().uiMask.HideSelf();
	}

	protected override bool OnRefresh(){
		return true;
	}
	protected override void OnFinish(){
	}
}

public class MsgData
{
	public UIButton mBtn;
	MsgStruct mMsgData;
	UILabel labelName;
	public MsgData(UIButton _btn){
		mBtn = _btn;
		EventDelegate.Add(mBtn.onClick, OnClickBtn);
		
		labelName = mBtn.transform.Find("label_content").GetComponent<UILabel>();
	}
	
	public void ActiveWidget(MsgStruct _data){
		mMsgData = _data;
		mBtn.gameObject.SetActive(true);
		labelName.text = mMsgData.btnStr;
	}
	
	public void InactiveWidget(){
		mBtn.gameObject.SetActive(false);
	}
	
	void OnClickBtn(){
		// Hiding first means a callback that opens the box again isn't undone by this click.
		UIManager.GetInstance().uiMsgBox.HideSelf();
		if(mMsgData.mCallBack != null){
			mMsgData.mCallBack();
		}
	}
}
