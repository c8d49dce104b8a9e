/*
 * A bend prop, open to one vertical and one horizontal heading chosen at random. It turns a jet
 * arriving with one of those headings onto the other side, rotates its sprite to match, and moves
 * to the next orientation on each click.
 */
using UnityEngine;

public class JetPropBend : JetProp
{
	private GameObject go;
	public JetPropBend(JetGrid.Cell _cell)
	{
		propCell = _cell;
		
		propType = 1;
		
		propDir = new int[4];
		
		go = Object.Instantiate(Resources.Load ("PropBend")) as GameObject;
		go.transform.parent = propCell.obj.transform;
		go.transform.localPosition = Vector3.zero;
		
		bool up = Random.Range(0, 2) == 0;
		if(up)
		{
			propDir[0] = 1;
		}
		else
		{
			propDir[1] = 1;
		}
		
		bool left = Random.Range(0, 2) == 0;
		if(left)
		{
			propDir[2] = 1;
		}
		else
		{
			propDir[3] = 1;
		}
		
		SetDir();
	}
	
	public void ChangeDir()
	{
		// Clicks cycle through four orientations, Up+Right, Down+Right, Down+Left, Up+Left, and
		// then back to the start.
		if(propDir[0] == 1 && propDir[3] == 1)
		{
			propDir[0] = 0;
			propDir[1] = 1;
			propDir[2] = 0;
			propDir[3] = 1;
		}
		else if(propDir[1] == 1 && propDir[3] == 1)
		{
			propDir[0] = 0;
			propDir[1] = 1;
			propDir[2] = 1;
			propDir[3] = 0;
		}
		else if(propDir[1] == 1 && propDir[2] == 1)
		{
			propDir[0] = 1;
			propDir[1] = 0;
			propDir[2] = 1;
			propDir[3] = 0;
		}
		else if(propDir[0] == 1 && propDir[2] == 1)
		{
			propDir[0] = 1;
			propDir[1] = 0;
			propDir[2] = 0;
			propDir[3] = 1;
		}
		SetDir();
        PlayChangeDirSound();
	}
	
	private void SetDir()
	{
		// Sprite rotation for each orientation: Up+Right is 0, Down+Right -90, Down+Left -180 and
		// Up+Left -270 degrees.
		if(propDir[0] == 1)
		{
			if(propDir[3] == 1)
			{
				go.transform.localEulerAngles = Vector3.zero;
			}
			else
			{
				go.transform.localEulerAngles = Vector3.forward * -270;
			}
		}
		else
		{
			if(propDir[3] == 1)
			{
				go.transform.localEulerAngles = Vector3.forward * -90;
			}
			else
			{
				go.transform.localEulerAngles = Vector3.forward * -180;
			}
		}
	}
	
	public override int GetNextDir(int _inDir)
	{
		// Finds the other open heading and returns its opposite; e.g. with Down and Left open,
		// heading Down finds Left and flips it to Right.
		int outDir = -1;
		for(int i = 0; i < propDir.Length; i++)
		{
			if(propDir[i] != 1)
			{
				continue;
			}
			
			if(i == _inDir)
			{
				continue;
			}
			
			outDir = i;
			break;
		}
		
		if(outDir == -1)
		{
			return _inDir;
		}
		
		if(outDir == 0)
		{
			outDir = 1;
		}
		else if(outDir == 1)
		{
			outDir = 0;
		}
		else if(outDir == 2)
		{
			outDir = 3;
		}
		else if(outDir == 3)
		{
			outDir = 2;
		}
		return outDir;
		
	}
	
}
