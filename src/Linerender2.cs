/*
 * Draws the live output of the attached audio source as a trace that follows the object. Each
 * local point is rotated and offset by the object's transform into world space. A muted source
 * flattens the trace to a straight line.
 */
using UnityEngine;

[System.Serializable]
public class Linerender2 : MonoBehaviour
{
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public float fractionPlayed;
	public float yPosition;
	public float lineWidth;
	public float lineThickness;
	public int lengthOfLineRenderer = 20;
	
	public virtual void Start()
	{	
		LineRenderer lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(lineWidth, lineThickness);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
		lineRenderer.useWorldSpace = true;
	}

	public virtual void Update()
	{
		float[] samples = audio.GetOutputData(256, 0);
		
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		for(int i = 0; i < lengthOfLineRenderer; i++)
		{	
			if(audio.mute == true)
				yPosition = 0;
			else
				yPosition = (audio.volume) * samples[i] * (i / (1f * lengthOfLineRenderer));
			
			Vector3 pos = new Vector3(i * 0.02F, 6 * yPosition, 0);
			// Rotating and then adding the position turns the local offset into world space, which
			// matches useWorldSpace set in Start.
			lineRenderer.SetPosition(i, (transform.rotation * pos) + transform.position);
		}
	}
	
	public virtual void Main()
	{
	}
}
