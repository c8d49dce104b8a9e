// Stand-in for NGUI's UITable and UIGrid: a table's Reposition lays the active children out in a column (a grid is only held).
using UnityEngine;

/// <summary>Lays the active children out top-down, each cellHeight below the one before.</summary>
public class UITable : MonoBehaviour
{
    public float cellHeight = 50f;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(0f, -i * cellHeight, child.localPosition.z);
            i++;
        }
    }
}

/// <summary>A row of children; the game only shows and hides it.</summary>
public class UIGrid : MonoBehaviour
{
}
