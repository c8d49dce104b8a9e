/*
 * A straight prop open either to Left and Right or to Up and Down, picked at random, with its
 * sprite turned 90 degrees when vertical. It keeps the base GetNextDir, so jets pass through
 * without turning.
 */
using UnityEngine;

public class JetPropStraight : JetProp {
	//0-horizontal 1-vertical
	private GameObject go;
	public JetPropStraight(JetGrid.Cell _cell)
	{
		propCell = _cell;
		propType = 0;
		propDir = new int[4];
		
		go = Object.Instantiate(Resources.Load("PropStraight")) as GameObject;
		go.transform.parent = propCell.obj.transform;
		go.transform.localPosition = Vector3.zero;
		
		bool horizontal = Random.Range(0, 2) == 0;
		if(horizontal)
		{
			SetHorizontal();
		}
		else
		{
			SetVertical();
		}
	}
	
	public void ChangeDir()
	{
		// If index 2 is set the prop is horizontal, so a click switches it to the other axis.
		if(propDir[2] == 1)
		{
			SetVertical();
		}
		else
		{
			SetHorizontal();
		}
        PlayChangeDirSound();
	}
	
	public void SetHorizontal()
	{
		propDir[0] = 0;
		propDir[1] = 0;
		propDir[2] = 1;
		propDir[3] = 1;
		go.transform.localEulerAngles = Vector3.zero;
	}
	
	public void SetVertical()
	{
		propDir[0] = 1;
		propDir[1] = 1;
		propDir[2] = 0;
		propDir[3] = 0;
		
		go.transform.localEulerAngles = Vector3.forward * 90;
	}
}
