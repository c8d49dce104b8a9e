/*
 * Shows the frame rate on an on-screen button, recounted every half second of real time.
 */
using UnityEngine;

public class PingFPS : MonoBehaviour {
	private const float fpsMeasurePeriod = 0.5f;
	private int m_FpsAccumulator;
	private float m_FpsNextPeriod;
	private int m_CurrentFps;
	private const string display = "{0}fps\n{1}ms";

	private void Start()
	{
		m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
	}

	private void Update()
	{
		// measure average frames per second
		m_FpsAccumulator++;
		
		if (Time.realtimeSinceStartup > m_FpsNextPeriod)
		{
			// Divides the frames counted in the window by 0.5 seconds, e.g. 30 frames gives 60;
			// the deadline moves forward by one period rather than to the current time, so windows
			// stay evenly spaced.
			m_CurrentFps = (int)(m_FpsAccumulator/fpsMeasurePeriod);
			m_FpsAccumulator = 0;
			m_FpsNextPeriod += fpsMeasurePeriod;
		}
	}

    private void OnGUI()
    {
        GUI.Button(new Rect(80, Screen.height - 100, 200, 100), m_CurrentFps.ToString());
    }

    private Color GetPingColor(int _ping)
    {
        if(_ping < 300) return Color.green;
        else if(_ping < 600) return Color.yellow;
        else return Color.red;
    }
}
