/*
 * Pipe pieces: four corner bends, plus horizontal and vertical straights.
 */
using UnityEngine;

public enum PipeType{
	None,PipeUpLeft,PipeUpRight,PipeDownRight,PipeDownLeft,PipeHorizon,PipeVertical
}
