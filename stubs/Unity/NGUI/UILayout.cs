// Stand-in for NGUI's UITable and UIGrid: Reposition lays the active children out in a column (table) or a row (grid).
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

/// <summary>Lays the active children out left to right, each cellWidth after the one before.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 100f;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(i * cellWidth, 0f, child.localPosition.z);
            i++;
        }
    }
}
