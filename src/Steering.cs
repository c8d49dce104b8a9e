using UnityEngine;

/// <summary>
/// Base for the steering behaviours. Vehicle adds up Force() times weight over all of them.
/// </summary>
public class Steering : MonoBehaviour {

	public float weight = 1;

	public virtual Vector3 Force()
	{
		return Vector3.zero;
	}
}
