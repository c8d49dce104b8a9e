/*
 * Builds a 12 by 36 grid of image objects under a root and deforms it as a target moves along x
 * under the Horizontal input axis. Awake sets the singleton and cellSize before Start creates the
 * cells, because each Cell constructor reads instance.root and GetCellPosition. While input is
 * held, each cell within three cell sizes of the target vertically is offset by a value sampled
 * from one of two animation curves. When input stops, each cell tweens with DOTween either back
 * home or onto a ring around the target.
 */
using UnityEngine;
using DG.Tweening;

public class TestKinect : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the nested Cell class reaches the scene only through it.
    /// </summary>
    public static TestKinect instance;
    public int maxRow;
    public int maxCol;
    Cell[,] map;
    public GameObject root;
    public GameObject target;
    /// <summary>
    /// Spacing between neighboring cells in local units; the 3 and 15 multiples used by Cell are
    /// derived from it.
    /// </summary>
    public static float cellSize;
    public static float radius;

    [SerializeField]
    public AnimationCurve curve;
    /// <summary>
    /// Sampled for cells on the side the target moves away from, over a 3-cell span.
    /// </summary>
    public AnimationCurve curveCircle;
    public enum Phase
    {
        Stay,
        Move
    }

    /// <summary>
    /// Records whether input moved the grid, so that releasing the input is handled once.
    /// </summary>
    public Phase phase;

    void Awake()
    {
        cellSize = 1;
        radius = 2;
        instance = this;
    }

    void Start()
    {
        // Overrides any inspector values, so the grid is always 12 rows by 36 columns.
        maxRow = 12;
        maxCol = 36;
        map = new Cell[maxRow, maxCol];

        for (int row = 0; row < maxRow; row++)
        {
            for (int col = 0; col < maxCol; col++)
            {
                map[row, col] = new Cell(row, col);
            }
        }

        // Starts every cell in its resting pose, so cells near the target begin on the ring.
        foreach (Cell cell in map)
        {
            cell.ToStay();
        }
    }

    void Update()
    {
        int dir = 0;
        if (Input.GetAxis("Horizontal") != 0)
        {
            // Moves the target along x only, at the axis value in units per second.
            target.transform.Translate(new Vector3(Input.GetAxis("Horizontal") * Time.deltaTime, 0, 0));
            if (Input.GetAxis("Horizontal") > 0)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }

            phase = Phase.Move;
            foreach (Cell cell in map)
            {
                cell.Update(dir);
            }
        }
        else
        {
            // Cells get a single ToStay tween on release instead of one restarted every frame.
            if (phase == Phase.Move)
            {
                phase = Phase.Stay;
                foreach (Cell cell in map)
                {
                    cell.ToStay();
                }
            }
        }
    }

    public Vector3 GetCellPosition(int _row, int _col)
    {
        // Centers the grid on the root: with cellSize 1 and 36 columns, x = col - 17.5, giving
        // -17.5 for col 0 and 17.5 for col 35; rows give y = row - 5.5.
        float _x = _col * cellSize - ((float)maxCol * cellSize - 1) / 2;
        float _y = _row * cellSize - ((float)maxRow * cellSize - 1) / 2;
        return new Vector3(_x, _y, 0);
    }

    public class Cell
    {
        public int row;
        public int col;
        public GameObject obj;
        Vector3 originPos;

        /// <summary>
        /// Loads the ImageItem prefab from Resources and parents it to root, so instance must
        /// already be assigned.
        /// </summary>
        public Cell(int _row, int _col)
        {
            row = _row;
            col = _col;
            obj = Instantiate(Resources.Load("ImageItem")) as GameObject;
            obj.transform.parent = TestKinect.instance.root.transform;

            originPos = TestKinect.instance.GetCellPosition(_row, _col);
            obj.transform.localPosition = originPos;
            obj.transform.localScale = Vector3.one;
        }

        /**
        * _dir -1=left 1=right
        */
        public void Update(int _dir)
        {
            // Thresholds in local units: 15 cells bounds the horizontal range, and 3 cells bounds
            // the vertical band and the ring.
            float _15Radius = TestKinect.cellSize * 15;
            float _3Radius = TestKinect.cellSize * 3;

            //当它上下超出3个单元格不动
            if (Mathf.Abs(originPos.y - TestKinect.instance.target.transform.localPosition.y) >= _3Radius)
            {
                return;
            }
            // A stay tween still running would overwrite the poses set below.
            obj.transform.DOKill();

            //可视范围外 返回
            float disX = originPos.x - TestKinect.instance.target.transform.localPosition.x;
            if (Mathf.Abs(disX) > _15Radius)
            {
                // Slerp clamps t to 1, so the object snaps straight back to originPos.
                obj.transform.localPosition = Vector3.Slerp(obj.transform.localPosition, originPos, 2);
                return;
            }

            // curve is set only for _dir values of -1 or 1, which are the only values
            // TestKinect.Update passes.
            AnimationCurve curve = null;
            float evaluateRadius = 0;

            //向左
            if (_dir == -1)
            {
                //在目标左边
                if (originPos.x <= TestKinect.instance.target.transform.localPosition.x)
                {
                    curve = TestKinect.instance.curve;
                    evaluateRadius = _15Radius;
                }
                else
                {
                    curve = TestKinect.instance.curveCircle;
                    evaluateRadius = _3Radius;
                }
            }
            else if (_dir == 1)//向右
            {
                //在目标左边
                if (originPos.x <= TestKinect.instance.target.transform.localPosition.x)
                {
                    curve = TestKinect.instance.curveCircle;
                    evaluateRadius = _3Radius;
                }
                else
                {
                    curve = TestKinect.instance.curve;
                    evaluateRadius = _15Radius;
                }
            }

            //计算系数
            float ratio = curve.Evaluate(Mathf.Abs(disX) / evaluateRadius);
            // ratio is the curve sampled at horizontal distance over span; for example, 6 units
            // ahead of a right-moving target samples curve at 6/15 = 0.4. Cells below the target
            // get it negated, which pushes them down.
            if (originPos.y < TestKinect.instance.target.transform.localPosition.y)
            {
                ratio = ratio * -1;
            }
            // The vertical offset scales with 3 minus the cell's distance from the root's x-axis;
            // with originPos.y 1.5 and ratio 0.5, the cell rises 0.75, and x never changes.
            obj.transform.localPosition = new Vector3(originPos.x, originPos.y + (_3Radius-Mathf.Abs(originPos.y)) * ratio, 0);
        }

        /**
		* 留
		*/
        public void ToStay()
        {
            float _3Radius = TestKinect.cellSize * 3;

            // Measured in the xy-plane, because converting to Vector2 drops z.
            float dis = Vector2.Distance(originPos, TestKinect.instance.target.transform.localPosition);
            if (dis > _3Radius)
            {
                // Cells outside the ring tween back home over 1.2 seconds.
                obj.transform.DOLocalMove(originPos, 1.2f);
                return;
            }

            float percent = Mathf.Abs(dis) / _3Radius;

            Vector3 normalDis = (originPos - TestKinect.instance.target.transform.localPosition).normalized;
            // Pushes the cell outward along its direction from the target, to between 0.8 and 1.2
            // times the ring radius; at 1.5 units away (percent 0.5) it lands at 3 units, exactly
            // on the ring.
            Vector3 _pos = TestKinect.instance.target.transform.localPosition + Vector3.LerpUnclamped(normalDis * 0.8f * _3Radius, normalDis * 1.2f * _3Radius, percent);
            obj.transform.DOLocalMove(_pos, 1.2f);
        }
    }
}
