/*
 * A level editor for the battle field. Column and row sliders rebuild a blank grid through
 * BattleFieldZone, and a tap picks the nearest slot as the selection. The selection setter
 * outlines that slot and shows toggle tables for its type, pipe shape and split-bomb arms, and
 * changing a toggle edits the selected slot in place or replaces it. SaveOne copies the current
 * grid into LevelDataManager as a new level, and SaveAllDataToJson writes every level to
 * PlayerPrefs and to the input field. OnGUI offers one button per stored level to play it, and the
 * tap handler is attached only between OnShowSelf and OnHideSelf.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

class UIDevourEditor:MyUIWidget{
	public static float slotSize = 1.25f;
	private UIPanel mPanel;
	/// <summary>
	/// Last value read from the HP slider, truncated to an int and written into the selected slot's
	/// hp.
	/// </summary>
	public int hp;

	public UISlider sliderX;
	public UISlider sliderY;
	public UISlider sliderHP;
	public UILabel labelCol;
	public UILabel labelRow;
	public UILabel textHP;
	private UIToggle toggleTemplate;
	private UITable tableSlotType;
	private UITable tablePropType;
	private UITable tablePipeType;
	private UITable tableBombType;
	public  UIButton btnSaveOne;
	public UIButton btnSaveAll;
	public UIButton btnPlay;
	public UIButton btnInput;
	public UIInput input;

	/// <summary>
	/// Column and row counts of the edited grid. RefreshBattleField sizes a new grid from them, and
	/// FindNearestSlot scans that many cells.
	/// </summary>
	public int mapX = 3;
	public int mapY = 3;
	/// <summary>
	/// Each dictionary maps an enum value, starting at 1, to the toggle built for it. A slot's
	/// stored value can then find its toggle, and a changed toggle can find its value.
	/// </summary>
	private Dictionary<int,UIToggle> dicSlotType = new Dictionary<int, UIToggle>();
	private Dictionary<int,UIToggle> dicPropType = new Dictionary<int, UIToggle>();
	private Dictionary<int,UIToggle> dicPipeType = new Dictionary<int, UIToggle>();
	private Dictionary<int,UIToggle> dicBombType = new Dictionary<int, UIToggle>();
	private BattleFieldSlot selectSlot;
	/// <summary>
	/// Assigning through this property redraws the outline and the tables. ChangeSlotType writes
	/// the field directly to swap in the replaced slot without that redraw.
	/// </summary>
	private BattleFieldSlot SelectSlot{
		set{
			selectSlot = value;
			DrawSelectRect();
		}
		get{
			return selectSlot;
		}
	}
	/// <summary>
	/// Size of the OnGUI level buttons, rescaled in OnInit.
	/// </summary>
	private float btnW = 60;
	private float btnH = 60;
	public UIDevourEditor(){
	}
	
	protected override bool OnInit(GameObject parent){
		if (false == CreateByRes("UI/ui_battlefield_editor",parent))
			return false;
		SetPanelDepth(UI_LAYER_WINDOW);
		mPanel = wgInstance.GetComponent<UIPanel>();
		// Scales 60 by screen height over 750. A 1500-pixel-high screen gives 120, so OnGUI draws
		// 240-by-240 buttons.
		btnH = Screen.height/750.0f*60;
		btnW = btnH;
		InitComponents();
		
		return true;
	}

	protected override void OnShowSelf(){
		// When saved levels exist, the first one is selected and loaded for editing; otherwise the
		// sliders are set to their starting positions.
		if(LevelDataManager.GetInstance().battleFieldLevels!=null && LevelDataManager.GetInstance().battleFieldLevels.Count>0){
			LevelDataManager.GetInstance().selectLevel = LevelDataManager.GetInstance().battleFieldLevels[0];
			// The grid is indexed [row, col], so its first dimension is mapY, and every saved
			// slot's row and col must fall inside it.
			SlotData[,] battleField = new SlotData[LevelDataManager.GetInstance().selectLevel.mapY,LevelDataManager.GetInstance().selectLevel.mapX];
			BattleFieldData bd = LevelDataManager.GetInstance().selectLevel;
			mapX = bd.mapX; mapY = bd.mapY;
			// Each slot is copied field by field, so edits in the editor leave the stored level as
			// it was.
			for(int i=0;i<LevelDataManager.GetInstance().selectLevel.allSlots.Count;i++){
				SlotData sd = new SlotData();
				sd.col = bd.allSlots[i].col;
				sd.row = bd.allSlots[i].row;
				sd.hp = bd.allSlots[i].hp;
				sd.damage = bd.allSlots[i].damage;
				sd.slotType = bd.allSlots[i].slotType;
				sd.pipeType = bd.allSlots[i].pipeType;
				sd.propType = bd.allSlots[i].propType;
				sd.bombType = bd.allSlots[i].bombType;
				sd.splitPiece = bd.allSlots[i].splitPiece;
				battleField[bd.allSlots[i].row,bd.allSlots[i].col] = sd;
			}
			CreateBattleField(battleField);
		}else{
			sliderX.value = 0.5f;
			sliderY.value = 0.375f;
		}

		// The handler is attached on every show and removed on every hide, so a tap selects slots
		// only while the editor is open, and each show-hide pair leaves a single subscription.
		EasyTouch.On_SimpleTap += OnSimpleTap;
	}
	
	protected override void OnHideSelf(){
		EasyTouch.On_SimpleTap -= OnSimpleTap;
	}
	
	protected override bool OnRefresh(){
		return true;
	}
	
	protected override void OnFinish(){
	}
	
	private void InitComponents(){
		btnSaveOne = mPanel.transform.Find("BtnSaveOne").GetComponent<UIButton>();
		btnSaveOne.onClick.Clear();
		EventDelegate.Add(btnSaveOne.onClick,SaveOne);
		btnSaveAll = mPanel.transform.Find("BtnSaveAll").GetComponent<UIButton>();
		btnSaveAll.onClick.Clear();
		EventDelegate.Add(btnSaveAll.onClick,SaveAllDataToJson);
		btnPlay = mPanel.transform.Find("BtnPlay").GetComponent<UIButton>();
		btnPlay.onClick.Clear();
		EventDelegate.Add(btnPlay.onClick,Play);
		sliderX = mPanel.transform.Find("SliderCol").GetComponent<UISlider>();
		sliderY = mPanel.transform.Find("SliderRow").GetComponent<UISlider>();
		labelCol = mPanel.transform.Find("SliderCol/Col").GetComponent<UILabel>();
		labelRow = mPanel.transform.Find("SliderRow/Row").GetComponent<UILabel>();

		// EventDelegate.Set replaces any handlers already on these events instead of adding to
		// them.
		EventDelegate.Set(sliderX.onChange,ChangeSliderXValue);
		EventDelegate.Set(sliderY.onChange,ChangeSliderYValue);
		btnInput = mPanel.transform.Find("BtnInput").GetComponent<UIButton>();
		input = mPanel.transform.Find("BtnInput/Input").GetComponent<UIInput>();
		EventDelegate.Set(btnInput.onClick,CloseInput);
		sliderHP = mPanel.transform.Find("SliderHP").GetComponent<UISlider>();
		textHP = mPanel.transform.Find("SliderHP/HP").GetComponent<UILabel>();
		// ChangeHpValue reads sliderHP.value itself, so the passed value and the slider agree.
		EventDelegate.Set(sliderHP.onChange,()=>ChangeHpValue(sliderHP.value));

		toggleTemplate = mPanel.transform.Find("ToggleTemplate").GetComponent<UIToggle>();
		
		tableSlotType = mPanel.transform.Find("TableSlotType").GetComponent<UITable>();
		tablePropType = mPanel.transform.Find("TablePropType").GetComponent<UITable>();
		tablePipeType = mPanel.transform.Find("TablePipeType").GetComponent<UITable>();
		tableBombType = mPanel.transform.Find("TableBombType").GetComponent<UITable>();
		
		// The toggles are built before SelectSlot is cleared, because the setter's DrawSelectRect
		// hides the four tables; the editor therefore starts with all of them hidden.
		CreateSlotType();
		CreateBombType();
		CreatePipeType();
		CreatePropType();
		
		SelectSlot = null;
	}

	/// <summary>
	/// Builds one toggle per slot type from the hidden template and names each with its value and
	/// enum name. Group 1 makes them exclusive, so only one slot type is on at a time.
	/// </summary>
	private void CreateSlotType(){
		dicSlotType = new Dictionary<int, UIToggle>();

		// Dictionary keys are the enum values 1 to 7, so value 0 has no toggle. ReplaceSlot and
		// DrawSelectRect look toggles up by these keys.
		for(int i=1;i<=7;i++){
			string key = string.Format("{0}_SlotType_{1}",i,((SlotType)i).ToString());
			GameObject go = GameObject.Instantiate(toggleTemplate.gameObject) as GameObject;
			go.name = key;
			go.transform.Find("Label").GetComponent<UILabel>().text = ((SlotType)i).ToString();
			go.transform.parent = tableSlotType.transform;
			go.transform.localScale = Vector3.one;
			go.GetComponent<UIToggle>().group = 1;
			go.GetComponent<UIToggle>().onChange.Clear();
			EventDelegate.Add(go.GetComponent<UIToggle>().onChange,ChangeSlotType);
			go.SetActive(true);
			dicSlotType.Add(i,go.GetComponent<UIToggle>());
		}
		// Reposition lays the new toggles out in the table after they are parented.
		tableSlotType.Reposition();
	}

	private void CreatePipeType(){
		dicPipeType = new Dictionary<int, UIToggle>();
		
		// Pipe shapes use keys 1 to 6 in exclusive group 2, and ReplaceSlot looks up the slot's
		// pipeType among them.
		for(int i=1;i<=6;i++){
			string key = string.Format("{0}_PipeType_{1}",i,((PipeType)i).ToString());
			GameObject go = GameObject.Instantiate(toggleTemplate.gameObject) as GameObject;
			go.name = key;
			go.transform.Find("Label").GetComponent<UILabel>().text = ((PipeType)i).ToString();
			go.transform.parent = tablePipeType.transform;
			go.transform.localScale = Vector3.one;
			go.GetComponent<UIToggle>().group = 2;
			go.GetComponent<UIToggle>().onChange.Clear();
			EventDelegate.Add(go.GetComponent<UIToggle>().onChange,ChangePipeType);
			go.SetActive(true);
			dicPipeType.Add(i,go.GetComponent<UIToggle>());
		}
		tablePipeType.Reposition();
	}

	private void CreatePropType(){
		dicPropType = new Dictionary<int, UIToggle>();
		
		// Only PropType value 1 gets a toggle, in group 3, so a slot's propType must be 1 for
		// ReplaceSlot to find it.
		for(int i=1;i<=1;i++){
			string key = string.Format("{0}_PropType_{1}",i,((PropType)i).ToString());
			GameObject go = GameObject.Instantiate(toggleTemplate.gameObject) as GameObject;
			go.name = key;
			go.transform.Find("Label").GetComponent<UILabel>().text = ((PropType)i).ToString();
			go.transform.parent = tablePropType.transform;
			go.transform.localScale = Vector3.one;
			go.GetComponent<UIToggle>().group = 3;
			go.GetComponent<UIToggle>().onChange.Clear();
			EventDelegate.Add(go.GetComponent<UIToggle>().onChange,ChangePropType);
			go.SetActive(true);
			dicPropType.Add(i,go.GetComponent<UIToggle>());
		}
		tablePropType.Reposition();
	}

	private void CreateBombType(){
		dicBombType = new Dictionary<int, UIToggle>();
		
		for(int i=1;i<=4;i++){
			string key = string.Format("{0}_BombType_{1}",i,((BombType)i).ToString());
			GameObject go = GameObject.Instantiate(toggleTemplate.gameObject) as GameObject;
			go.name = key;
			go.transform.Find("Label").GetComponent<UILabel>().text = ((BombType)i).ToString();
			go.transform.parent = tableBombType.transform;
			go.transform.localScale = Vector3.one;
			// Group 0 leaves these toggles ungrouped, so any set of the four arms can be on
			// together. Keys 1 to 4 map to splitPiece indices 0 to 3.
			go.GetComponent<UIToggle>().group = 0;
			go.GetComponent<UIToggle>().onChange.Clear();
			EventDelegate.Add(go.GetComponent<UIToggle>().onChange,ChangeSlotPieces);
			go.SetActive(true);
			dicBombType.Add(i,go.GetComponent<UIToggle>());
		}
		tableBombType.Reposition();
	}

	private void SaveOne(){
		// Nothing is saved when no grid exists or when it has no cells.
		if(BattleFieldZone.GetInstance().battleFieldZone==null ||
		   BattleFieldZone.GetInstance().battleFieldZone.Length<=0)
			return;
		BattleFieldData data = new BattleFieldData();
		data.allSlots = new List<SlotData>();
		// mapX comes from the second dimension and mapY from the first, matching the [row, col]
		// layout.
		data.mapX = BattleFieldZone.GetInstance().battleFieldZone.GetLength(1);
		data.mapY = BattleFieldZone.GetInstance().battleFieldZone.GetLength(0);
		// Slots are stored row by row, left to right, each as a copy, so edits made after saving
		// leave the saved level as it was.
		for(int i=0;i<BattleFieldZone.GetInstance().battleFieldZone.GetLength(0);i++){
			for(int j=0;j<BattleFieldZone.GetInstance().battleFieldZone.GetLength(1);j++){
				data.allSlots.Add(JsonMapper.ToObject<SlotData>(JsonMapper.ToJson(BattleFieldZone.GetInstance().battleFieldZone[i,j].slotData)));
			}
		}

		LevelDataManager.GetInstance().AddLevel(data);
	}
	
	private void SaveAllDataToJson(){
		// The whole level list is written under the PlayerPrefs key BattleFieldDatas and logged.
		// It is also placed in the input field, which is shown here and hidden again by
		// CloseInput.
		string json = JsonMapper.ToJson(LevelDataManager.GetInstance().battleFieldLevels);
		PlayerPrefs.SetString("BattleFieldDatas",json);
		Debug.LogWarning(json);
		btnInput.gameObject.SetActive(true);
		input.text = json;
	}

	private void Play(){
		HideSelf();
		GameStateManager.instance.BeginLoadSceneSelectLevel();
	}

	private void CloseInput(){
		btnInput.gameObject.SetActive(false);
	}

	public void ChangeSliderXValue(){
		// Maps the slider's 0 to 1 value onto its steps: with 11 steps, 0.5 gives Round(0.5 × 10)
		// = 5 columns. The grid is then rebuilt blank, so edits to the current grid are lost.
		int value = (int)Mathf.Round(sliderX.value*(sliderX.numberOfSteps-1));
		labelCol.text = value.ToString();
		mapX = value;
		RefreshBattleField();
	}

	public void ChangeSliderYValue(){
		// Same rounding as for columns; the result sets mapY, the number of rows.
		int value = (int)Mathf.Round(sliderY.value*(sliderY.numberOfSteps-1));
		labelRow.text = value.ToString();
		mapY = value;
		RefreshBattleField();
	}

	public void ChangeHpValue(float _value){
		// Reads the slider directly and truncates, so 3.7 becomes hp 3. Only the selected slot's
		// data changes, and nothing is redrawn.
		textHP.text = sliderHP.value.ToString();
		hp = (int)sliderHP.value;
		if(SelectSlot!=null){
			SelectSlot.slotData.hp = hp;
		}
	}

	private void RefreshBattleField(){
		// Every cell becomes a Blank slot with hp 1, stored at [row, col]. A count of zero on
		// either slider gives a grid with no cells.
		SlotData[,] battleField = new SlotData[mapY,mapX];
		for(int col=0;col<mapX;col++){
			for(int row=0;row<mapY;row++){
				SlotData sd = new SlotData();
				sd.col = col;
				sd.row = row;
				sd.hp = 1;
				sd.slotType = (int)SlotType.Blank;
				battleField[row,col] = sd;
			}
		}
		
		CreateBattleField(battleField);
	}

	private void CreateBattleField(SlotData[,] battleField){
		// The old zone is cleaned before the new one is built. The selection is cleared because
		// its slot object belonged to the old grid.
		BattleFieldZone.GetInstance().CleanBattleFieldZone();
		BattleFieldZone.GetInstance().CreateBattleField(mapX,mapY,battleField);
		SelectSlot = null;
	}
	
	private void ChangeSlotType(){
		if(SelectSlot == null)
			return;
		// Turning one toggle on in group 1 turns the previously active one off, which also fires
		// this handler. Only the toggle that is turning on goes past this line.
		if(false == UIToggle.current.value)
			return;
		// The toggle is matched by reference to find its slot-type value; -1 means it is not one
		// of this table's toggles.
		int index = -1;
		foreach(var one in dicSlotType){
			if(one.Value == UIToggle.current){
				index = one.Key;
				break;
			}
		}
		if(index == -1)
			return;
		
		int row = SelectSlot.slotData.row;
		int col = SelectSlot.slotData.col;
		
		// Replacing a slot creates a new object, so the selection is fetched again at the same row
		// and col before the tables are refreshed. Selecting a slot turns its own type on, which
		// keeps the slot and only refreshes the tables.
		if(index != SelectSlot.slotData.slotType)
			BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(row,col,index);
		selectSlot = BattleFieldZone.GetInstance().GetBattleFieldSlot(row,col);
		ReplaceSlot();
	}

	private void ChangeSlotPieces(){
		if(SelectSlot == null)
			return;
		// Only split-bomb slots take arm edits; for any other slot the change is ignored.
		if(SelectSlot as SplitBombSlot == null)
			return;

		// The slot's own list is written in place: toggle key 1 goes to index 0, so toggles 1 and
		// 4 on give [1,0,0,1], and the list needs at least four entries. There is no on-check
		// here, because these toggles are independent and turning one off must be recorded too.
		List<int> pieces = SelectSlot.slotData.splitPiece;
		foreach(var one in dicBombType){
			pieces[one.Key-1] = one.Value.value?1:0;
		}

		(SelectSlot as SplitBombSlot).SetCrossBombData(pieces);
	}

	private void ChangePipeType(){
		if(SelectSlot == null)
			return;
		// As in ChangeSlotType, only the toggle that turns on acts, and its key 1 to 6 goes to the
		// pipe slot. ReplaceSlot shows the pipe table only for Pipe slots, which is what the cast
		// relies on.
		if(false == UIToggle.current.value)
			return;
		int index = -1;
		foreach(var one in dicPipeType){
			if(one.Value == UIToggle.current){
				index = one.Key;
				break;
			}
		}
		if(index == -1)
			return;

		(SelectSlot as PipeSlot).GenPipeSymbol(index);
	}

	private void ChangePropType(){
		if(SelectSlot == null)
			return;
		if(false == UIToggle.current.value)
			return;
		int index = -1;
		foreach(var one in dicPropType){
			if(one.Value == UIToggle.current){
				index = one.Key;
				break;
			}
		}
		if(index == -1)
			return;
	}

	private void ReplaceSlot(){
		// Hides the three detail tables, then shows only the one the selected slot's type uses and
		// turns on the toggle for its stored value. Blank, Barrier and FatalBomb slots show none.
		tableBombType.gameObject.SetActive(false);
		tablePipeType.gameObject.SetActive(false);
		tablePropType.gameObject.SetActive(false);
		
		if(selectSlot.slotData.slotType == (int)SlotType.Blank){
		} else if(selectSlot.slotData.slotType == (int)SlotType.Barrier){
		} else if(selectSlot.slotData.slotType == (int)SlotType.Pipe){
			tablePipeType.gameObject.SetActive(true);
			// Needs pipeType between 1 and 6, or the dictionary lookup throws.
			dicPipeType[selectSlot.slotData.pipeType].Set(true);
		} else if(selectSlot.slotData.slotType == (int)SlotType.PropBomb){
			tablePropType.gameObject.SetActive(true);
			dicPropType[selectSlot.slotData.propType].Set(true);
		} else if(selectSlot.slotData.slotType == (int)SlotType.SplitBomb){
			tableBombType.gameObject.SetActive(true);
			// Each Set runs ChangeSlotPieces, which writes every toggle into the slot's list, so the
			// arms are read from a copy taken before the first toggle changes.
			List<int> pieces = new List<int>(selectSlot.slotData.splitPiece);
			for(int i=0;i<pieces.Count;i++){
				if(pieces[i] == 1){
					dicBombType[i+1].Set(true);
				}else{
					dicBombType[i+1].Set(false);
				}
			}
		} else if(selectSlot.slotData.slotType == (int)SlotType.FatalBomb){
		}
	}

	private void DrawSelectRect(){
		// All tables are hidden first, so a cleared selection leaves none of them on screen.
		tableBombType.gameObject.SetActive(false);
		tablePipeType.gameObject.SetActive(false);
		tablePropType.gameObject.SetActive(false);
		tableSlotType.gameObject.SetActive(false);

		if(SelectSlot == null)
			return;
		tableSlotType.gameObject.SetActive(true);
		// Setting this value to true turns off the other slot-type toggles in group 1, so the
		// previous selection is cleared. Turning it off first makes its onChange run even when it
		// was already on, so the slot's own table is shown.
		dicSlotType[selectSlot.slotData.slotType].value = false;
		dicSlotType[selectSlot.slotData.slotType].value = true;
		
		// The outline is a closed square one unit wide around the slot parent's position. Its five
		// points run counter-clockwise from top-left, and the last repeats the first to close it.
		Vector3 v = SelectSlot.slotParent.transform.position;
		
		List<Vector3> listPoints = new List<Vector3>();
		listPoints.Add(new Vector3(v.x-0.5f,v.y+0.5f,v.z));
		listPoints.Add(new Vector3(v.x-0.5f,v.y-0.5f,v.z));
		listPoints.Add(new Vector3(v.x+0.5f,v.y-0.5f,v.z));
		listPoints.Add(new Vector3(v.x+0.5f,v.y+0.5f,v.z));
		listPoints.Add(new Vector3(v.x-0.5f,v.y+0.5f,v.z));
		
		LineRenderer lineRender = null;
		// One LineRenderer on the zone object is reused for every selection; it is added only the
		// first time.
		if(BattleFieldZone.GetInstance().zone.GetComponent<LineRenderer>()){
			lineRender = BattleFieldZone.GetInstance().zone.GetComponent<LineRenderer>();
		}else{
			lineRender = BattleFieldZone.GetInstance().zone.AddComponent<LineRenderer>();
		}
		
		lineRender.useWorldSpace = true;
		lineRender.SetWidth(0.05f,0.05f);
		lineRender.SetVertexCount(listPoints.Count);
		for(int i=0;i<listPoints.Count;i++){
			lineRender.SetPosition(i,listPoints[i]);
		}
	}

	private void OnSimpleTap(Gesture gesture){
		// Taps over UI widgets are left to the UI.
		if (EasyTouch.IsFingerOverUIElement(gesture.fingerIndex))
			return;
		
		Vector3 point = gesture.GetTouchToWorldPoint(1f);
		// z is set to 0 so the distance to slot positions is measured in the grid's plane.
		point.z = 0;
		
		TouchData touchResult = FindNearestSlot(point,EasyTouch.SwipeDirection.None);
		if(touchResult == null)
			return;
		
		BattleFieldSlot nearestSlot = BattleFieldZone.GetInstance().GetBattleFieldSlot(touchResult.nearestRow,touchResult.nearestCol);
		if(nearestSlot == null)
			return;

		// Tapping the already selected cell returns early, so its tables and toggles are not
		// reset.
		if(SelectSlot!=null && SelectSlot.slotData.row==nearestSlot.slotData.row && SelectSlot.slotData.col==nearestSlot.slotData.col)
			return;
		SelectSlot = nearestSlot;
	}

	/// <summary>
	/// Checks every cell's position and keeps the closest one; on ties the strict less-than keeps
	/// the first cell found, scanning column by column. A tap more than one unit from every slot
	/// returns null, and so does an empty grid, where minDis stays at float.MaxValue. For example,
	/// a tap 0.6 units from a slot centre selects it, and a tap 1.2 units away gives null.
	/// </summary>
	private TouchData FindNearestSlot(Vector3 _originPoint,EasyTouch.SwipeDirection _dir){
		int nearestRow = -1;
		int nearestCol = -1;
		float minDis = float.MaxValue;
		
		for(int i=0;i<mapX;i++){
			for(int j=0;j<mapY;j++){
				// GetSlotPosition is called with the row first, then the column.
				Vector3 pos = BattleFieldZone.GetInstance().GetSlotPosition(j,i,false);
				if(Vector3.Distance(pos,_originPoint)<minDis){
					nearestRow = j;
					nearestCol = i;
					minDis = Vector3.Distance(pos,_originPoint);
				}
			}
		}
		
		if(minDis > 1.0f){
			return null;
		}
		
		TouchData data = new TouchData(nearestRow,nearestCol,_dir);
		return data;
	}

	/// <summary>
	/// Draws one button per stored level in a row along the top. Each button is twice btnW wide and
	/// starts at 10 + (2 × btnW + 10) × (i + 1), so with btnW 60 the first sits at x 140 and the
	/// second at 270. Clicking one selects that level and loads the battle-field scene.
	/// </summary>
	public void OnGUI(){
		if(LevelDataManager.GetInstance().battleFieldLevels!=null && LevelDataManager.GetInstance().battleFieldLevels.Count>0){
			for(int i=0;i<LevelDataManager.GetInstance().battleFieldLevels.Count;i++){
				if(GUI.Button(new Rect(10+(btnW*2+10)*(i+1),10,btnW*2,btnH*2),string.Format("Battle{0}",i))){
					LevelDataManager.GetInstance().selectLevel = LevelDataManager.GetInstance().battleFieldLevels[i];
					GameStateManager.instance.BeginLoadSceneBattleField();
				}
			}
		}
	}
}
