/*
 * Each physics step reads the first output sample of the attached audio source, squares and scales
 * it into sampleOut, and moves the object along x in proportion to that raw sample.
 */
using UnityEngine;

[System.Serializable]
public class AudioVis : MonoBehaviour
{
	public float sampleOut;
	public float oldSampleOut;
	public float[] sample;
	
	public int redNess;
	public int upSpeed;
	public float downSpeed;
	
	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		oldSampleOut = sampleOut;
		sample = audio.GetOutputData(256, 0);
		// Squaring drops the sign. For example, a sample of -0.5 with upSpeed 8 gives 0.25 * 8 =
		// 2.
		sampleOut = Mathf.Round(sample[0] * sample[0] * upSpeed);
		
		if(sampleOut > oldSampleOut)
			redNess += (int)sampleOut;
		else if(sampleOut > 0)
			sampleOut -= downSpeed;
		
		transform.position = new Vector3(5 * sample[0], 1, 1);
	}
	
	public virtual void Main()
	{
	}
}
