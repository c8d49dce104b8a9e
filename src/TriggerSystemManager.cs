using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every frame each trigger updates itself and then tries every sensor. A trigger marked
/// toBeRemoved, or destroyed, is dropped before it tries; a destroyed sensor is dropped too.
/// </summary>
public class TriggerSystemManager : MonoBehaviour {

    List<Sensor> currentSensors = new List<Sensor>();
    List<AITrigger> currentTriggers = new List<AITrigger>();

    public void RegisterSensor(Sensor s) {
        currentSensors.Add(s);
    }

    public void RegisterTrigger(AITrigger t) {
        currentTriggers.Add(t);
    }

    // Update is called once per frame
    void Update () {
        currentSensors.RemoveAll(s => s == null);

        for (int i = currentTriggers.Count - 1; i >= 0; i--) {
            AITrigger t = currentTriggers[i];
            if (t == null) {
                currentTriggers.RemoveAt(i);
                continue;
            }
            t.UpdateMe();
            if (t.toBeRemoved) {
                currentTriggers.RemoveAt(i);
                continue;
            }
            foreach (Sensor s in currentSensors) {
                t.Try(s);
            }
        }
    }
}
