/*
 * A lazily created singleton that makes and tracks the UI widgets. CreateWidget builds a widget,
 * runs its Init and, on success, adds it to the list that RefreshUI and FinishUI walk. InitUI must
 * run first, because without that list CreateWidget returns null. Each property creates its widget
 * on first access and returns the cached one after that. Separate window and dialog stacks record
 * what is open, and popping removes a widget together with everything pushed after it.
 */
using UnityEngine;
using System.Collections.Generic;

class UIManager{
	static UIManager instance;
	static public UIManager GetInstance(){
		if(instance == null)
			instance = new UIManager();
		return instance;
	}

	public MyText myText;
	public GameObject root;
	private LinkedList<MyUIWidget> widgets;
	private LinkedList<MyUIWidget> uiWinList = new LinkedList<MyUIWidget>();
	private LinkedList<MyUIWidget> uiDialogList = new LinkedList<MyUIWidget>();

	private UIMask _uiMask;
	public UIMask uiMask{
		get{
			if(_uiMask == null){
				// If creation fails, the field stays null and the next access tries again.
				_uiMask = CreateWidget<UIMask>(MyUIType.Mask);
			}
			return _uiMask;
		}
	}
	private UILoadingDialog _uiLoading;
	public UILoadingDialog uiLoading{
		get{
			if(_uiLoading == null){
				_uiLoading = CreateWidget<UILoadingDialog>(MyUIType.Dialog);
			}
			return _uiLoading;
		}
	}
	private UIMsgBox _uiMsgBox;
	public UIMsgBox uiMsgBox{
		get{
			if(_uiMsgBox == null){
				_uiMsgBox = CreateWidget<UIMsgBox>(MyUIType.Dialog);
			}
			return _uiMsgBox;
		}
	}
	private UITips _uiTips;
	public UITips uiTips{
		get{
			if(_uiTips == null){
				_uiTips = CreateWidget<UITips>(MyUIType.Tips);
			}
			return _uiTips;
		}
	}
	private UIBattleFieldZone _uiBattleFieldZone;
	public UIBattleFieldZone uiBattleFieldZone{
		get{
			if(_uiBattleFieldZone == null){
				_uiBattleFieldZone = CreateWidget<UIBattleFieldZone>(root,MyUIType.Win);
			}
			return _uiBattleFieldZone;
		}
	}
	private UIDevourEditor _uiBattleFieldEditor;
	public UIDevourEditor uiBattleFieldEditor{
		get{
			if(_uiBattleFieldEditor == null){
				_uiBattleFieldEditor = CreateWidget<UIDevourEditor>(root,MyUIType.Win);
			}
			return _uiBattleFieldEditor;
		}
	}


	public UIManager(){
		// root is the parent for the battle-field windows; the other widgets are created without
		// one.
		root = GameObject.Find("UIRoot");
		myText = new MyText();
	}
	
	public void InitUI(){
		widgets = new LinkedList<MyUIWidget>();
	}
	
	public void RefreshUI(){
		LinkedListNode<MyUIWidget> iter = widgets.First;
		while(iter != null){
			MyUIWidget ui = iter.Value;
			// Next is read before Refresh runs, so the walk does not depend on the current node
			// staying in the list.
			iter = iter.Next;
			ui.Refresh();
		}
	}
	
	public void FinishUI(){
		if(widgets == null)
			return;
		foreach(MyUIWidget ui in widgets){
			ui.Finish();
		} 
		
		if(uiWinList != null){
			uiWinList.Clear();
		}
		widgets.Clear();
	}
	
	public void PushLayer(MyUIWidget ui){
		uiWinList.AddLast(ui);
	}
	public MyUIWidget PeekLayer(){		
		if (uiWinList.Last != null) {
			return uiWinList.Last.Value;
		}
		return null;
	}
	public void PushDialogLayer(MyUIWidget ui){		
		uiDialogList.AddLast(ui);
	}
	public MyUIWidget PeekDialogLayer(){		
		if (uiDialogList.Last != null) {
			return uiDialogList.Last.Value;
		}
		return null;
	}
	public void PopDialogLayer(MyUIWidget ui){
		// Same removal as PopLayer, applied to the dialog stack.
		LinkedListNode<MyUIWidget> iter = uiDialogList.Last;
		for(;iter != null; iter = iter.Previous){
			if (iter.Value == ui){
				break;
			}
		}
		while(iter != null){
			LinkedListNode<MyUIWidget> pTemp = iter;
			iter = iter.Next;
			uiDialogList.Remove(pTemp);
		}
	}
	
	public bool IsLayerValid(MyUIWidget ui){
		LinkedListNode<MyUIWidget> iter = uiWinList.Last;
		for(;iter != null; iter = iter.Previous){
			if (iter.Value == ui){
				break;
			}
		}
		return iter != null;
	}

	public void PopLayer(MyUIWidget ui){
		// Searches from the top. If ui is found, it and every later entry are removed, so popping
		// B from the stack A, B, C leaves A. If ui is absent, nothing changes.
		LinkedListNode<MyUIWidget> iter = uiWinList.Last;
		for(;iter != null; iter = iter.Previous){
			if (iter.Value == ui){
				break;
			}
		}
		while(iter != null){
			LinkedListNode<MyUIWidget> pTemp = iter;
			iter = iter.Next;
			uiWinList.Remove(pTemp);
		}

	}

	public T CreateWidget<T>(MyUIType _type) where T : MyUIWidget, new(){
		return CreateWidget<T>(null,_type);	
	}

	public T CreateWidget<T>(GameObject parent,MyUIType _type) where T : MyUIWidget, new(){
		if(widgets == null)
			return null;
		T newWidget = new T();
		// A widget whose Init fails is discarded and not tracked.
		if(!newWidget.Init(parent,_type)){
			return null;
		}
		widgets.AddLast(newWidget);
		return newWidget;
	}
}
