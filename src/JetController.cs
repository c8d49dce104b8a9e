/*
 * Drives one jet with DOTween. The jet circles the ring of positions just outside the grid,
 * sometimes turns inward, and then crosses the grid one cell per tween. It keeps going until it
 * leaves the grid again or reaches a prop that does not accept its heading. Each tween's
 * OnComplete starts the next step (PatrolAction to PatrolEnd, MoveAction to MoveEnd to CheckDir),
 * so the jet moves with no Update loop. Grid data, positions, sounds and game state all come from
 * the JetManager singleton, which must already hold a built JetGrid when Init is called.
 */
using UnityEngine;
using DG.Tweening;

public class JetController {
	public GameObject jet;
	
	/// <summary>
	/// Seconds per one-cell tween, so a smaller value means a faster jet; each turn takes half of
	/// it.
	/// </summary>
	public float speed;
	private int currentRow;
	private int currentCol;
	private int targetRow;
	private int targetCol;
	/// <summary>
	/// Heading in DIR terms; as MoveAction shows, Left raises the column, Right lowers it, Down
	/// raises the row and Up lowers it.
	/// </summary>
	private DIR currentDir;
	
    /// <summary>
    /// Index into JetGrid.outsidePath, the closed ring of coordinates one step outside the grid.
    /// </summary>
    private int outsidePathIndex;
	/// <summary>
	/// A value of 0 walks the ring toward lower indices and 1 toward higher ones; Init sets it and
	/// nothing changes it afterwards.
	/// </summary>
	private int patrolDir;

    private SpriteRenderer skin;
    private AudioSource audioSource1;
    private AudioSource audioSource2;

	public JetController()
	{
		// The Jet resource must have Sound1 and Sound2 children with AudioSources and a
		// SpriteRenderer below it, or these lookups throw.
		jet = Object.Instantiate(Resources.Load("Jet")) as GameObject;
        audioSource1 = jet.transform.Find("Sound1").GetComponent<AudioSource>();
        audioSource2 = jet.transform.Find("Sound2").GetComponent<AudioSource>();

        skin = jet.GetComponentInChildren<SpriteRenderer>();
        skin.sprite = JetManager.instance.jetSkins[0];
		
		jet.transform.parent = JetManager.instance.root.transform;
		jet.transform.localScale = Vector3.one * 0.5f;
		jet.transform.localPosition = Vector3.zero;
		
		// Only Challenge jets get a collider, so only in that mode can a click raycast hit a jet
		// and pause it.
		jet.GetComponent<Collider>().enabled = (JetManager.instance.gameMode == GameMode.Challenge);
		// Racing starts at 0.8 seconds per cell; JetManager lowers it in steps of 0.1 as intervals
		// pass.
		speed = JetManager.instance.gameMode != GameMode.Racing ? 0.9f: 0.8f;
	}

	public void Init()
	{
        int row = 0;
        int col = 0;
        // Picks one side and a random position along it one step outside the grid, never a corner;
        // e.g. seed 1 with maxCol 5 gives column 5 and a row in 0..maxRow-1.
        int seed = UnityEngine.Random.Range(0, 4);

        // left
        if(seed == 0)
        {  
            row = UnityEngine.Random.Range(0, JetManager.instance.maxRow);
            col = -1;
        }

        // right
        else if(seed == 1)
        {
            row = UnityEngine.Random.Range(0, JetManager.instance.maxRow);
            col = JetManager.instance.maxCol;
        }

        // top
        else if(seed == 2)
        {
            row = JetManager.instance.maxRow;
            col = UnityEngine.Random.Range(0, JetManager.instance.maxCol);
        }

        // bottom
        else if(seed == 3)
        {
            row = -1;
            col = UnityEngine.Random.Range(0, JetManager.instance.maxCol);
        }

        // The chosen coordinate is a ring entry, so the lookup finds it and the jet starts there
        // before its first tween.
        outsidePathIndex = JetManager.instance.GetOutsidePathIndex(row, col);
        jet.transform.localPosition = JetManager.instance.GetOutsidePathPosition(outsidePathIndex);

		patrolDir = Random.Range(0, 2);
		PatrolAction();

        audioSource1.PlayOneShot(JetManager.instance.sounds[0]);
        // This clip runs on the second source, which PauseTweener stops when the game dies.
        audioSource2.clip = JetManager.instance.sounds[4];
        audioSource2.Play();
	}

    private void PatrolAction()
    {
		// Steps one ring entry in patrolDir and wraps at both ends; e.g. with 28 entries, stepping
		// down from index 0 gives 27.
		int index = 0;
		if(patrolDir == 0){
			index = outsidePathIndex - 1;
			if (index < 0) {
				index = JetManager.instance.jetGrid.outsidePath.Count - 1;
			}
		} else{
			index = outsidePathIndex + 1;
			if (index >= JetManager.instance.jetGrid.outsidePath.Count) {
				index = 0;
			}
		}

        outsidePathIndex = index;
		// The turn is the counterclockwise angle from the jet's up axis to the next position,
		// added to its current z rotation.
		Vector2 v = (JetManager.instance.GetOutsidePathPosition(index) - jet.transform.localPosition);
        float angle = ComputeAngle(jet.transform.up, new Vector3(v.x, v.y, 0));
        jet.transform.DOLocalRotate(new Vector3(0, 0, angle + jet.transform.localEulerAngles.z), speed * 0.5f);

        // A linear ease keeps the speed constant; when the move ends, PatrolEnd picks the next
        // step.
        jet.transform.DOLocalMove(JetManager.instance.GetOutsidePathPosition(index), speed)
			.SetEase(Ease.Linear)
            .OnComplete(PatrolEnd);
	}

    private void PatrolEnd()
    {
        GridCoord gc = JetManager.instance.GetOutsidePathCoord(outsidePathIndex);
        currentRow = gc.row;
        currentCol = gc.col;

        // Corners lie outside on both axes, so there is no inward heading from them and the jet
        // keeps patrolling.
        if (currentCol == -1 || currentCol == JetManager.instance.maxCol)
        {
			if (currentRow == -1 || currentRow == JetManager.instance.maxRow)
            {
                // skip to next
                PatrolAction();
                return;
			}
        }
		
        // Anywhere else on the ring, each step has a one-in-two chance of turning into the grid.
        int seed = UnityEngine.Random.Range(0, 2);
		if(seed == 0)
        {
            EnterGridAction();
        }
        else
        {
            PatrolAction();
        }
    }

    private void EnterGridAction()
    {
        // Heads inward from the current side; e.g. row -1 gives Down, which raises the row into
        // the grid.
        if(currentRow == -1)
        {
            currentDir = DIR.Down;
        }
        else if(currentRow == JetManager.instance.maxRow)
        {
            currentDir = DIR.Up;
        }
        else if(currentCol == -1)
        {
            currentDir = DIR.Left;
        }
        else if(currentCol == JetManager.instance.maxCol)
        {
            currentDir = DIR.Right;
        }

        MoveAction(currentDir);
    }

    private void MoveAction(DIR _dir)
    {
        // Targets the cell one step along the heading, e.g. Right from (3,0) targets (3,-1), and
        // then tweens there the same way PatrolAction does.
        if(_dir == DIR.Right)
        {
            targetRow = currentRow;
            targetCol = currentCol - 1;
        }
        else if(_dir == DIR.Left)
        {
            targetRow = currentRow;
            targetCol = currentCol + 1;
        }
        else if(_dir == DIR.Down)
        {
            targetRow = currentRow + 1;
            targetCol = currentCol;
        }
        else if(_dir == DIR.Up)
        {
            targetRow = currentRow - 1;
            targetCol = currentCol;
        }

        Vector2 v = (JetManager.instance.GetCellPosition(targetRow, targetCol) - jet.transform.localPosition);
        float angle = ComputeAngle(jet.transform.up, new Vector3(v.x, v.y, 0));
        jet.transform.DOLocalRotate(new Vector3(0, 0, angle + jet.transform.localEulerAngles.z), speed* 0.5f);

        jet.transform.DOLocalMove(JetManager.instance.GetCellPosition(targetRow, targetCol), speed)
			.SetEase(Ease.Linear)
            .OnComplete(MoveEnd);
    }

    private void MoveEnd()
    {
        DIR dir = DIR.Up;

        // The direction comes from the current-to-target difference, so current must not be
        // overwritten until after this check.
        if(currentCol == targetCol)
        {
            if(currentRow > targetRow)
            {
                dir = DIR.Up;
            }
            else
            {
                dir = DIR.Down;
            }
        }
        else if(currentCol > targetCol)
        {
            dir = DIR.Right;
        }
        else
        {
            dir = DIR.Left;
        }
        
        currentCol = targetCol;
        currentRow = targetRow;

        CheckDir(dir);
    }

    public void SetMovementStatus(bool _play)
    {
        // Pauses or resumes every tween on the jet's transform, both the move and the turn,
        // keeping their progress.
        if (_play)
        {
            jet.transform.DOPlay();
        }
        else
        {
            jet.transform.DOPause();
        }
    }

    /// <summary>
    /// Check Dir Request
    /// </summary>
    private void CheckDir(DIR _dir)
    {
        // Any coordinate outside 0..maxRow-1 or 0..maxCol-1 means the jet has left the grid, so it
        // rejoins the ring at that spot.
        if(currentRow < 0 
            || currentCol < 0 
            || currentCol > JetManager.instance.maxCol - 1 
            || currentRow > JetManager.instance.maxRow - 1)
        {
           EnterOutside();
           return;
        }

        // With no prop, or with a prop type other than 0 or 1, the jet goes on straight.
        JetGrid.Cell cell = JetManager.instance.GetCell(currentRow, currentCol);
        if(cell.jetProp != null)
        {
            if(cell.jetProp.propType == 0 || cell.jetProp.propType == 1)
            {
                // A prop open for this heading lets the jet through and may turn it; e.g. a bend
                // open Up and Right turns heading Up into Left.
                if(cell.jetProp.GetDirValue((int) _dir) == 1)
                {
                    currentDir = (DIR) cell.jetProp.GetNextDir((int) currentDir);
                }
                else
                {
                    // Only the first crash changes the state, so a later crash does not start Die
                    // a second time.
                    if (JetManager.instance.gameState != GameState.Die)
                    {
                        JetManager.instance.ChangeGameState(GameState.Die);
                    }

                    // Places a Fork marker on the cell and returns without starting a new tween,
                    // so this jet's movement ends here.
                    GameObject fork = Object.Instantiate(Resources.Load("Fork")) as GameObject;
                    fork.transform.parent = cell.obj.transform;
					fork.transform.localPosition = new Vector3(0, 0, -3);
					fork.transform.localScale = Vector3.one;

					audioSource1.PlayOneShot(JetManager.instance.sounds[2]);

                    return;
                }
            }
        }
            
        MoveAction(currentDir);
    }

    private void EnterOutside()
    {     
        // One straight step off the grid always lands on a ring entry that is not a corner, so
        // patrol continues from there in the same direction.
        outsidePathIndex = JetManager.instance.GetOutsidePathIndex(currentRow, currentCol);
        PatrolAction();
    }

    public void PauseTweener()
    {
        audioSource2.Stop();
        jet.transform.DOPause();
    }

    public void GameOver()
    {
        // Killing the tweens without completing them means no OnComplete fires, so the jet's chain
        // of moves ends for good.
        jet.transform.DOKill();
    }

    private float ComputeAngle(Vector3 from_, Vector3 to_)
    {
        // Returns the counterclockwise angle about z in the range 0..360. For example, from up to
        // right the cross product's z is -1, which gives 360-90=270.
        if (Vector3.Cross(from_, to_).z > 0)
            return Vector3.Angle(from_, to_);
        else
            return 360 - Vector3.Angle(from_, to_);
 
    }

	/// <summary>
	/// The values double as indices into JetProp.propDir, so props must use the same order.
	/// </summary>
	public enum DIR
	{
		Up = 0,
		Down = 1,
		Left = 2,
		Right = 3
	}
}
