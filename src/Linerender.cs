/*
 * Each frame, draws the live output waveform of the attached audio source as a line of
 * lengthOfLineRenderer points.
 */
using UnityEngine;

[System.Serializable]
public class Linerender : MonoBehaviour
{
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 20;
	
	public virtual void Start()
	{	
		LineRenderer lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.02F, 0.02F);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}

	public virtual void Update()
	{
		float[] samples = audio.GetOutputData(256, 0);
		
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		for(int i = 0; i < lengthOfLineRenderer; i++)
		{
			// Only the first lengthOfLineRenderer of the 256 samples are read, so that length must
			// stay at or below 256.
			float yPosition = samples[i];
			
			// Points step 0.02 along x and the sample is magnified six times in y. For example,
			// point 10 with sample 0.1 sits at (0.2, 0.6).
			Vector3 pos = new Vector3(i * 0.02F, 6 * yPosition, 0);
			lineRenderer.SetPosition(i, pos);
		}
	}
	
	
	public virtual void Main()
	{
	}
}
