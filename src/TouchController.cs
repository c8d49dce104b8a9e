/*
 * Drives the survival map from a scene object. It creates a 5 by 5 map, ticks its generator each
 * frame, draws the appoint controls and cell values with immediate-mode GUI, and turns EasyTouch
 * swipe ends into row or column moves. A move that leaves map.moving set is followed, 0.6 seconds
 * later, by a grid rebuild, a match check and one new random cell.
 */
using UnityEngine;
using System.Collections;

public class TouchController:MonoBehaviour {

    SurvivalMap         map;
    GUIStyle            style;
	// Use this for initialization
    void Awake() {
        map = new SurvivalMap(5, 5);
        // This is unsubscribed in OnDestroy, so a destroyed controller isn't called.
        EasyTouch.On_SwipeEnd += On_Swipe;
        style = new GUIStyle();
        style.fontSize = 40;
    }

    void Start() {
    }
	
	// Update is called once per frame
    void Update() {
        if (map.generator != null) {
            map.generator.Update();
        }
    }

    void OnGUI() {
        // While appointing, each appointed cell gets a button labelled with its key, and if any
        // entry has no cell yet the Place button is withheld. Place runs CMDGenAppointCells and
        // ends appoint mode.
        if (map.isAppointCells) {
            bool isAppointed = true;
            foreach (var pos in map.survivalAppointCells.appointCells) {
                if (pos.Value != null) {
                    Vector3 viewPos = Camera.main.WorldToScreenPoint (pos.Value.cellObj.transform.position);
                    Rect area = new Rect(viewPos.x, Screen.height - viewPos.y , 60f, 60f);
                    int pinchaoId = pos.Key;
                    if (GUI.Button(area, pinchaoId.ToString())) { }
                } else {
                    isAppointed = false;
                }
            }
            if (isAppointed) {
                if (GUI.Button(new Rect(Screen.width - 150, 10, 120, 80), "Place")) {
                    var cmd = new CMDGenAppointCells(map.survivalAppointCells);
                    cmd.Execute();
                    map.isAppointCells = false;
                }
            }
        } else if (map.survivalAppointCells.appointCells == null && GUI.Button(new Rect(Screen.width - 150, 10, 120, 80), "Appoint")) {
            // Reached only when no appointment list exists, since the null check runs before the
            // button is drawn.
            map.cmdAppointCells.Execute();
        }
        {
            foreach (var cell in map.map) {
                if (cell.type != -1) {
                    Vector3 viewPos = Camera.main.WorldToScreenPoint(cell.cellObj.transform.position);
                    // Shows 2 raised to the type, so type 3 reads 8; y is flipped because GUI
                    // space counts down from the top.
                    GUI.Label(new Rect(viewPos.x, Screen.height - viewPos.y, 100f, 100f), Mathf.Pow(2, cell.type).ToString(), style);
                }
            }
        }
    }

    void OnDestroy() {
        EasyTouch.On_SwipeEnd -= On_Swipe;
    }

    // Slide start
    private void On_Swipe( Gesture gesture){
        // Diagonal swipes pick the axis with the larger travel: UpLeft moving (-50, 20) gives
        // Left, while (-20, 50) gives Up. Any direction not handled below keeps the default Up.
        Dir dir = Dir.Up;
        if (gesture.swipe == EasyTouch.SwipeDirection.UpLeft) {
            Vector2 controlPoint = gesture.position - gesture.startPosition;
            if (Mathf.Abs(controlPoint.x) > Mathf.Abs(controlPoint.y)) {
                dir = Dir.Left;
            } else {
                dir = Dir.Up;
            }
        }
        if (gesture.swipe == EasyTouch.SwipeDirection.UpRight) {
            Vector2 controlPoint = gesture.position - gesture.startPosition;
            if (Mathf.Abs(controlPoint.x) > Mathf.Abs(controlPoint.y)) {
                dir = Dir.Right;
            } else {
                dir = Dir.Up;
            }
        }
        if (gesture.swipe == EasyTouch.SwipeDirection.DownLeft) {
            Vector2 controlPoint = gesture.position - gesture.startPosition;
            if (Mathf.Abs(controlPoint.x) > Mathf.Abs(controlPoint.y)) {
                dir = Dir.Left;
            } else {
                dir = Dir.Down;
            }
        }
        if (gesture.swipe == EasyTouch.SwipeDirection.DownRight) {
            Vector2 controlPoint = gesture.position - gesture.startPosition;
            if (Mathf.Abs(controlPoint.x) > Mathf.Abs(controlPoint.y)) {
                dir = Dir.Right;
            } else {
                dir = Dir.Down;
            }
        } 
        if (gesture.swipe == EasyTouch.SwipeDirection.Up) {
            dir = Dir.Up;
        }
        if (gesture.swipe == EasyTouch.SwipeDirection.Down) {
            dir = Dir.Down;
        }
        if (gesture.swipe == EasyTouch.SwipeDirection.Left) {
            dir = Dir.Left;
        }
        if (gesture.swipe == EasyTouch.SwipeDirection.Right) {
            dir = Dir.Right;
        }
        map.moving = false;
        // Up and Down move a column; Left and Right move a row.
        if (dir == Dir.Up || dir == Dir.Down) {
            map.MoveVertical(dir, gesture);
            CheckMove();
        }
        if (dir == Dir.Left || dir == Dir.Right) {
            map.MoveHorizontal(dir, gesture);
            CheckMove();
        }
    }
    // Slide end
    void CheckMove() {
        if (map.moving) {
            StartCoroutine(ActionAfterMove());
        }
    }

    /// <summary>
    /// Waits 0.6 seconds, then rebuilds grid types from the pieces so CheckMatch sees their new
    /// squares, and adds one random cell through the match callback.
    /// </summary>
    IEnumerator ActionAfterMove() {
        yield return new WaitForSeconds(0.6f);
        map.UpdateMap();
        map.CheckMatch( () => {
            map.generator.GenerateRandomCells(1);
        });
    }
}
