/*
 * Central singleton that runs the game. ChangeGameState moves through Start, Fight, Die and Result
 * and shows the matching UI, while Update handles clicks and the interval timer during Fight.
 * Entering Fight builds a fresh JetGrid and spawns the first jet; after that, each elapsed
 * interval either speeds up the single jet in Racing or adds another jet in other modes. Jets,
 * props and the grid call back into this class for positions, cells, the outer ring, sounds and
 * state changes.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

// 0-Straight, 1-Bend, 2-Explode
public class JetManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake; the grid, jets and props read it in their constructors, so none of them can be
	/// built before Awake runs.
	/// </summary>
	public static JetManager instance;
	public ShareManager shareManager;
    public JetGrid jetGrid;
    public int maxRow;
    public int maxCol;
	public GameObject root;
	public Material lineMat;
	
	[HideInInspector]
	public bool isReady;
    public GameState gameState { get; set; }
	public GameMode gameMode;
    public Sprite[] jetSkins;

	[HideInInspector]
	public float currentInterval;
	private float generatePropInterval;

	[HideInInspector]
    public float duration;
	public List<JetController> allJets;
	private JetController selectJet;
	
	public VectorLine line;
	public List<Vector3> linePoints;
	
	public AudioClip[] sounds;
	public static string url = "http://203.0.113.10/";
    [SerializeField]private AudioSource audioSource;
	
	[SerializeField]private JetUIReady uiReady;
	[SerializeField]private JetUIFighting uiFighting;
	[SerializeField]private JetUIResult uiResult;
	
	[HideInInspector]
	public int score;
	private void Awake(){
		instance = this;
		isReady = false;
		currentInterval = 0;
		generatePropInterval = 50;
		
		allJets = new List<JetController>();
		
		// Racing stays the mode until EnterFighting passes the chosen one.
		gameMode = GameMode.Racing;
		
		linePoints = new List<Vector3>();
		// The line starts with an empty point list; GenGridLine fills linePoints later and
		// DrawGrid assigns them, while Draw3DAuto redraws the line every frame.
		line = new VectorLine("Grid", linePoints, 2.0f); 
		line.material = JetManager.instance.lineMat;

		line.Draw3DAuto(); 
		ChangeGameState(GameState.Start);
	}
	
	private void Start(){

	}
	
	private void Update()
	{
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }

        if(gameState == GameState.Fight)
        {
            if(Input.GetMouseButtonDown(0))
            {
                // One raycast can both grab a jet and, when the hit object has a JetCellUtil, turn
                // that cell's prop.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if(Physics.Raycast(ray, out hit) && hit.transform != null)
                {
					if(hit.transform.tag == "Jet")
					{						
						// Holding the button on a jet in Challenge pauses that jet until the
						// button is released.
						if(gameMode == GameMode.Challenge)
						{
							selectJet = FindJet(hit.transform.gameObject);
							if(selectJet != null)
							{
								selectJet.SetMovementStatus(false);
							}
						}

					}
					
					if(hit.transform.GetComponent<JetCellUtil>() != null)
					{
						JetGrid.Cell cell = hit.transform.GetComponent<JetCellUtil>().cell;
						// A click only changes what the next jet arriving at this cell will see.
						if(cell.jetProp != null)
						{
							if(cell.jetProp is JetPropStraight)
							{
								(cell.jetProp as JetPropStraight).ChangeDir();
							}
							if(cell.jetProp is JetPropBend)
							{
								(cell.jetProp as JetPropBend).ChangeDir();
							}
						}
					}
                }
            }
			
			if(Input.GetMouseButtonUp(0))
			{
				if(gameMode == GameMode.Challenge && selectJet != null)
				{
					selectJet.SetMovementStatus(true);
					selectJet = null;
				}
			}
		}
		
		if(isReady && gameState == GameState.Fight)
		{
			// The timer runs only after CompleteGenGrid has set isReady; Die clears that flag, so
			// no interval event fires after a crash.
			currentInterval += Time.deltaTime;
			if(currentInterval >= duration)
			{
				if(gameMode == GameMode.Racing)
				{
					// Racing has one jet; each interval cuts its seconds per cell by 0.1 down to a
					// floor of 0.1, e.g. 0.8 becomes 0.7 after 15 seconds.
					allJets[0].speed -= 0.1f;
					if(allJets[0].speed < 0.1f)
					{
						allJets[0].speed = 0.1f;
					}
					PlaySound (1);

				}
				else
				{
					GenJet();
				}
				currentInterval = 0;
				
			}
		}
        
	}

	private void OnGUI()
	{
	}
	
	public void EnterFighting(GameMode _mode)
	{
		gameMode = _mode;
		ChangeGameState(GameState.Fight);	
	}

	public void ChangeGameState(GameState _state)
	{
		// The state is stored first, so later checks of gameState already see the new value.
		gameState = _state;
		
		if(gameState == GameState.Start)
		{
			uiReady.Show();
			uiFighting.Hide();
			uiResult.Hide();
			
			line.points3 = new List<Vector3>();
		}
		
		else if(gameState == GameState.Fight)
		{
			uiReady.Hide();
			uiFighting.Show();
			uiResult.Hide();

            // Each time the game enters Fight, a new grid is built under root; older children stay
            // unless CleanBattleField has run first.
            jetGrid = new JetGrid(root, maxRow, maxCol);
            CompleteGenGrid();

		}
		
		else if(gameState == GameState.Die)
		{
			if(gameMode == GameMode.Racing)
			{
				// 10 = cell size, 3.6f = m/s - > km/h
				score = Mathf.RoundToInt(10.0f / allJets[0].speed * 3.6f);
			}
			else
			{
				score = allJets.Count;
			}

			// Die stops the timer, freezes every jet and schedules Result 2.5 seconds later.
			isReady = false;
			currentInterval = 0;
			generatePropInterval = 0;
			allJets.ForEach(j => j.PauseTweener());
			PlayDieAnim();
		}

		else if(gameState == GameState.Result)
		{
			uiReady.Hide();
			uiFighting.Hide();
			uiResult.Show();
		}
	}

	public void CleanBattleField()
	{
		for(int i = 0; i < root.transform.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount stays the same while
			// this loop indexes through the children.
			Destroy(root.transform.GetChild(i).gameObject);
		}
		// Killing the tweens stops any jet callback from running against destroyed objects.
		allJets.ForEach(j => j.GameOver());
		allJets = new List<JetController>();
	}

    public void CompleteGenGrid()
    {
		isReady = true;
		
		if(gameMode == GameMode.Racing)
		{
			duration = 15;
		}
		else
		{
			duration = 10;
		}   
		
		uiFighting.SetSliderPos();   
		GenJet();
    }

	private void GenJet(){
		JetController jet = new JetController();
        jet.Init();
		allJets.Add(jet);
	}

	// 0-straight 1-bend 2-explode
	private void GenProp()
	{
		List<JetGrid.Cell> unusedCells = new List<JetGrid.Cell>();
        JetGrid.Cell cell;
        JetGrid.Cell[,] grid = jetGrid.map;

        int rows = grid.GetLength(0);
        int cols = grid.GetLength(1);

        for (int r = 0; r < rows; r++) {
            for (int c = 0; c < cols; c++) {

                cell = grid[r, c];
                if (cell.jetProp == null) {
                    unusedCells.Add(cell);
                }
            }
        }
        
        if(unusedCells == null || unusedCells.Count == 0){
            return;
        }

        JetGrid.Cell _cell = unusedCells[UnityEngine.Random.Range(0, unusedCells.Count)];
		_cell.jetProp = new JetPropStraight(_cell);
	}

	private void PlayDieAnim()
	{
		// The coroutine is started by name, so this string must match the method name exactly.
		StartCoroutine("PlayeDieAnimAction");
	}
	
	private System.Collections.IEnumerator PlayeDieAnimAction()
	{
		yield return new WaitForSeconds(2.5f);
		ChangeGameState(GameState.Result);
	}
	private JetController FindJet(GameObject _obj)
	{
		// Matches jets by GameObject reference and returns null when the clicked object belongs to
		// no listed jet.
		if(allJets == null || allJets.Count == 0)
		{
			return null;
		}
		
		for(int i = 0; i < allJets.Count; i++)
		{
			if(allJets[i].jet == _obj)
			{
				return allJets[i];
			}
		}
		return null;
	}

    public JetGrid.Cell GetCell(int _row, int _col)
    {
        // Returns null for any coordinate off the map, including ring positions.
        if(jetGrid.map == null 
			|| _row < 0 
			|| _col < 0 
			|| _row >= jetGrid.map.GetLength(0) 
			|| _col >= jetGrid.map.GetLength(1)) return null;
        return jetGrid.map[_row, _col];
    }

    public Vector3 GetCellPosition(int _row, int _col)
    {
        // Centres the grid on root's origin; e.g. with 5 columns of size 2, column 0 sits at x -4,
        // column 4 at 4, and ring column -1 at -6.
        float x = _col * JetGrid.cellSize - (maxCol - 1) * JetGrid.cellSize / 2;
        float y = _row * JetGrid.cellSize - (maxRow - 1) * JetGrid.cellSize / 2;
		return new Vector3(x, y, 0);
    }



	public int GetOutsidePathIndex(int _row, int _col)
    {
        // A linear search that returns -1 when the coordinate is not on the ring.
        for(int i = 0; i < jetGrid.outsidePath.Count; i++)
        {
            if(jetGrid.outsidePath[i].row == _row && jetGrid.outsidePath[i].col == _col)
            {
                return i;
            }
        }
		return -1;
    }

    public GridCoord GetOutsidePathCoord(int index)
    {
        return jetGrid.outsidePath[index];
    }

    public Vector3 GetOutsidePathPosition(int _index)
    {
        GridCoord gc = jetGrid.outsidePath[_index];
        return GetCellPosition(gc.row, gc.col);
    }

	public float GetIntervalValue()
	{
		// Fraction of the interval elapsed, e.g. 7.5 of 15 seconds gives 0.5; it relies on
		// duration having been set by CompleteGenGrid.
		return currentInterval / duration;
	}
	
	public void DrawGrid()
	{
		// Passes the list itself to the line and redraws it once.
		line.points3 = linePoints;
		line.Draw3D();
	}

    public void PlaySound(int _index)
    {
        // Indexes outside the sounds array are ignored.
        if(_index < 0 || _index >= sounds.Length)
        {
            return;
        }
        audioSource.PlayOneShot(sounds[_index]);
    }
}
