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
	private float[] samples;
	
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
		// Set number of points to draw when scripts starts
		if(startUp)
		{
			// The buffer length is samples times channels, because GetData returns the channels
			// interleaved. It is read once, at start.
			samples = new float[audio.clip.samples * audio.clip.channels];
			lineRenderer.SetVertexCount(64);
			audio.clip.GetData(samples, 0);
			startUp = false;
		}

		// Set line points
		for(int i = 0; i < 64; i++)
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
