using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the theme music to silence in nine steps over 0.9 seconds when the character reaches the
/// trigger.
/// </summary>
[Serializable]
public class EndOfLevelSoundFade : MonoBehaviour
{
	public AudioSource sceneThemeSFX;

	public AudioSource closeToDeathSFX;

	private float sceneThemeSFXValue;

	public virtual IEnumerator OnTriggerEnter( Collider other )
	{
		// The near-death sound is stopped for any collider, whatever its tag.
		if ( closeToDeathSFX.isPlaying )
		{
			closeToDeathSFX.Stop();
		}
		sceneThemeSFXValue = sceneThemeSFX.volume;
		if ( other.tag == "Character" )
		{
			int i = 9;
			while ( i > 0 )
			{
				// Steps scale the starting volume by 0.9, 0.8 down to 0.1.
				sceneThemeSFX.volume = sceneThemeSFXValue * (i * 0.1f);
				yield return new WaitForSeconds(0.1f);
				i--;
			}
			// The final step leaves a tenth of the starting volume, at most 0.1, and this clears it.
			if ( sceneThemeSFX.volume <= 0.1f )
			{
				sceneThemeSFX.volume = 0;
			}
		}
	}
}
