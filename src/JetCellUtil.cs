/*
 * Component that stores a JetGrid.Cell on a GameObject.
 */
using UnityEngine;

public class JetCellUtil : MonoBehaviour {

	public JetGrid.Cell cell;
}
