using UnityEngine;

/// <summary>
/// Plots raw clip sample values as a line, one point per sample index up the y axis.
/// </summary>
[System.Serializable]
public class WaveForm : MonoBehaviour
{
	[System.NonSerialized]
	public static Color c1 = Color.white;
	[System.NonSerialized]
	public static Color c2 = Color.white;
	
	public float xPosition;
	public float lineWidthOne = 0.1f;
	public float lineWidthTwo = 0.1f;
	
	public AudioClip audioClipToRead;
	private bool startUp = true;
	
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(lineWidthOne, lineWidthTwo);
		lineRenderer.useWorldSpace = false;
	}

	public virtual void Update()
	{
		// Get the line renderer and audio clip
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		// The buffer length is samples times channels, because GetData returns the channels
		// interleaved. It is filled only while startUp is set.
		float[] samples = new float[audio.clip.samples * audio.clip.channels];
		
		// Set number of points to draw when scripts starts
		if(startUp)
		{
			lineRenderer.SetVertexCount(64);
			audio.clip.GetData(samples, 0);
			startUp = false;
		}

		// Set line points
		for(int i = 0; i < samples.Length; i++)
		{
			xPosition = samples[i];
			Vector3 pos = new Vector3(xPosition, i, 0);
			lineRenderer.SetPosition(i, pos);		
		}
	}
	public virtual void Main()
	{
	}
}
