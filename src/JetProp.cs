/*
 * Base for grid props: propDir marks, for each DIR index, whether a jet with that heading may
 * pass.
 */
using UnityEngine;

public class JetProp {
	public int propType;
	// 0-straight 1-bend 2-boom
	public int propRow;
	public int propCol;
	public int[] propDir;
	public JetGrid.Cell propCell;
	
	public int GetDirValue(int _dir)
	{
		if(propDir == null || _dir < 0 || _dir >= propDir.Length)
		{
            Debug.LogError ("Cannot get dir value!!!");
			return -1;
		}
		return propDir[_dir];
	}
	
	/// <summary>
	/// By default the incoming heading is kept, so the jet passes straight through.
	/// </summary>
	public virtual int GetNextDir(int _inDir)
	{
		return _inDir;
	}

    public void PlayChangeDirSound()
    {
        JetManager.instance.PlaySound(3);
    }
}
