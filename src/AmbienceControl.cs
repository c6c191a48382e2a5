/*
 * Fades the attached audio source between a low floor and a ceiling each frame. The static
 * ambienceOn flag, which any code can set, picks the direction.
 */
using UnityEngine;

[System.Serializable]
public class AmbienceControl : MonoBehaviour
{
	[System.NonSerialized]
	public static bool ambienceOn = true;
	public float fadeinSpeed;
	public float fadeoutSpeed;
	
	public virtual void Start()
	{
		// Volume starts just above zero because fading in divides it, and a zero volume would stay
		// at zero.
		audio.volume = 0.001f;
	}

	public virtual void Update()
	{
		if(ambienceOn == false && audio.volume > 0.02f)
		{
			audio.volume *= fadeoutSpeed;
		}
		else if(ambienceOn == true && audio.volume < 0.1f)
		{
			audio.volume /= fadeinSpeed;
		}
	}
	public virtual void Main()
	{
	}
}
