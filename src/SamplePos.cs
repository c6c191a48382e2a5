/*
 * Each frame computes the fraction of the clip played. It either silences the source, or plays it
 * at full volume while tilting the object. Clicking the object toggles between the two.
 */
using UnityEngine;

[System.Serializable]
public class SamplePos : MonoBehaviour
{
	public AudioClip soundP;
	public float fractionPlayed;
	
	public bool muteClip;
	public SamplePos()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Playing 22050 of 44100 samples gives 0.5, so the object turns 1 degree about x that
		// frame.
		fractionPlayed = (audio.timeSamples * 1f) / audio.clip.samples;
		if(muteClip == true)
		{
			audio.volume = 0;
		}
		else
		{
			transform.Rotate(2 * fractionPlayed, 0, 0);
			audio.volume = 1;
		}
	}

	public virtual void OnMouseDown()
	{
		muteClip = !muteClip;
	}

	public virtual void Main()
	{
		if(muteClip == true)
		audio.volume = 0;
	}
}
