using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Lazily created singleton holding the levels, the one selected to play, and the pipe symbols
/// that PipeSlot clones. The levels start as those the editor's Save all kept in PlayerPrefs.
/// </summary>
public class LevelDataManager {
	
	public BattleFieldData selectLevel;
	
	public List<BattleFieldData> battleFieldLevels = new List<BattleFieldData>();
	
	public GameObject straightPipe;
	
	public GameObject bendPipe;
	
	static LevelDataManager instance;
	
	public static LevelDataManager GetInstance()
	{
		if(instance == null)
			instance = new LevelDataManager();
		
		return instance;
	}
	
	LevelDataManager()
	{
		straightPipe = Resources.Load("Prefabs/StraightPipe") as GameObject;
		
		bendPipe = Resources.Load("Prefabs/BendPipe") as GameObject;
		
		string json = PlayerPrefs.GetString("BattleFieldDatas", string.Empty);
		
		if(!string.IsNullOrEmpty(json))
		{
			List<BattleFieldData> levels = JsonMapper.ToObject<List<BattleFieldData>>(json);
			
			if(levels != null)
				battleFieldLevels = levels;
		}
	}
	
	public void AddLevel(BattleFieldData _data)
	{
		battleFieldLevels.Add(_data);
	}
}
