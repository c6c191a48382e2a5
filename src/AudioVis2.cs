/*
 * Runs UpdateVolume repeatedly, once every timeWindow seconds. It stores the root-mean-square
 * loudness of the attached audio source in vol and stretches the object along x by a heat value
 * that rises with the first output sample and decays by lightDecay.
 */
using UnityEngine;

[System.Serializable]
public class AudioVis2 : MonoBehaviour
{
	public float vol;
	public float sampleRate;
	public float timeWindow;
	public float lightHeat;
	public float lightDecay;
	public float oldVol;
	private float numSamples;
	private float[] window;
	
	public virtual void Start()
	{
		// The window holds sampleRate * timeWindow samples, so 44100 * 0.05 gives 2205. The cast
		// drops any fraction.
		numSamples = sampleRate * timeWindow;
		window = new float[(int)numSamples];
		InvokeRepeating("UpdateVolume", 0.0f, timeWindow);
	}

	public virtual void Update()
	{
	}

	public virtual void UpdateVolume()
	{
		audio.GetOutputData(window, 0);
		oldVol = vol;
		vol = RMS(window);
		
		float[] sample = audio.GetOutputData(256, 0);
		
		lightHeat += Mathf.Abs(sample[0]);
		if(lightHeat > 0)
		{
			// With lightDecay below 1, the heat shrinks geometrically unless new samples push it
			// up again.
			lightHeat *= lightDecay;
			transform.localScale = new Vector3(lightHeat, 1, 1);
		}
	}

	public virtual float RMS(float[] data)
	{
		float sum = 0;
		for(int i = 0; i < data.Length; i++)
		{
			sum += (data[i] * data[i]);
		}
		// An empty array divides zero by zero here and yields NaN.
		return Mathf.Sqrt(sum / data.Length);
	}
	public virtual void Main()
	{
	}
}
