/*
 * Starts survival cell choosing by flagging the map and opening three slots that taps fill.
 */
using UnityEngine;

public class CMDAppointCells : Command {
	private SurvivalMap map;
	public CMDAppointCells(SurvivalMap _map) {
		map = _map;
	}
	
	public override void Execute ()
	{
		base.Execute ();
		map.isAppointCells = true;
		map.survivalAppointCells.Init(3);
	}
}
