/*
 * Prop kinds: none, AmplifyDamage, or Remove.
 */
using UnityEngine;

public enum PropType{
	None,AmplifyDamage,Remove
}
