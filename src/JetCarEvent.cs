/*
 * Plays car sound effects through two audio sources, taking clips by index from JetManager's
 * shared sounds array; PlaySoundSiren does nothing.
 */
using UnityEngine;


public class JetCarEvent : MonoBehaviour
{
	
	[SerializeField]
	private AudioSource	audioSource;

	[SerializeField]
	private AudioSource audioSource2;
	
	public void PlaySoundSiren()
	{
	}
	


	public void PlaySoundPassFast()
	{
		audioSource2.PlayOneShot(JetManager.instance.sounds[1]);
	}

	public void PlaySoundClick()
	{
		audioSource.PlayOneShot(JetManager.instance.sounds[3]);
	}
}
