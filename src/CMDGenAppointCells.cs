/*
 * Turns the cells chosen by taps into generated cells, one at a time. Execute stops tap input,
 * then each GenerateCell callback advances index and starts the next cell, so each generation
 * begins only after the previous one reports back. The last callback hands off to the map's
 * refresh and match check.
 */
using UnityEngine;

public class CMDGenAppointCells : Command {
	private SurvivalAppointCells survivalAppointCells;
	private int index;
	public CMDGenAppointCells(SurvivalAppointCells _survivalAppointCells) {
		survivalAppointCells = _survivalAppointCells;
	}
	
	public override void Execute ()
	{
		base.Execute ();
		index = 0;
		survivalAppointCells.End();
		survivalAppointCells.appointCells[index].AppointCell(false);
		SurvivalMap.instance.GenerateCell(survivalAppointCells.appointCells[index], CallBack);

	}
	
	private void CallBack() {
		index++;
		// After the last cell, the chosen cells are dropped before the map refreshes and checks for
		// matches.
		if(index >= survivalAppointCells.appointCells.Count) {
			survivalAppointCells.appointCells = null;
			SurvivalMap.instance.UpdateMap();
			SurvivalMap.instance.CheckMatch(null);
		}else {
			survivalAppointCells.appointCells[index].AppointCell(false);
			SurvivalMap.instance.GenerateCell(survivalAppointCells.appointCells[index], CallBack);
		}
	}

}
