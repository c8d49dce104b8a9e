using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept across scene loads. It starts the UI with the level editor, loads the level-select and
/// battlefield scenes, shows the battlefield HUD over the battlefield, and draws the editor's level
/// buttons while the editor or level select is up.
/// </summary>
public class GameStateManager : MonoBehaviour
{
	public static GameStateManager instance;
	
	public GameStateType gameState = GameStateType.BattleFieldEditor;
	
	/// <summary>
	/// Set while the battlefield scene is loading; the HUD binds to that scene's Devour, so it is
	/// shown once Devour is there.
	/// </summary>
	private bool showBattleFieldZone = false;
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		UIManager.GetInstance().InitUI();
		gameState = GameStateType.BattleFieldEditor;
		UIManager.GetInstance().uiBattleFieldEditor.ShowSelf();
	}
	
	public void BeginLoadSceneSelectLevel()
	{
		gameState = GameStateType.SelectLevel;
		showBattleFieldZone = false;
		SceneManager.LoadScene("SelectLevel");
	}
	
	public void BeginLoadSceneBattleField()
	{
		gameState = GameStateType.BattleField;
		showBattleFieldZone = true;
		// The scene is there at the end of this frame; Update shows the HUD after that.
		SceneManager.LoadScene("BattleField");
	}
	
	void Update()
	{
		// A Devour of a scene that has been unloaded compares equal to null.
		if(showBattleFieldZone && Devour.instance != null)
		{
			showBattleFieldZone = false;
			UIManager.GetInstance().uiBattleFieldZone.ShowSelf();
		}
	}
	
	void OnGUI()
	{
		if(gameState == GameStateType.BattleFieldEditor || gameState == GameStateType.SelectLevel)
		{
			UIManager.GetInstance().uiBattleFieldEditor.OnGUI();
		}
	}
}
