/*
 * Base command with an empty Execute that the survival commands override and call first.
 */
using UnityEngine;

public class Command {
	public Command ()
	{
	}
	
	public virtual void Execute() {
	}
}
