/*
 * Draws the live output of the attached audio source as segments points along local x, tapering
 * the wave toward the far end. At start it also sizes the BoxCollider from segments and
 * segmentSize.
 */
using UnityEngine;

[System.Serializable]
public class RenderString : MonoBehaviour
{
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public float fractionPlayed;
	public float yPosition;
	public float lineWidthOne;
	public float lineWidthTwo;
	public int segments;
	public float segmentSize;
	public float xOffset;
	public int waveScale;
	
	public virtual void Start ()
	{
		LineRenderer lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(lineWidthOne, lineWidthTwo);
		lineRenderer.SetVertexCount(segments);
		lineRenderer.useWorldSpace = false;
		((BoxCollider)transform.collider).size = new Vector3(0.2f, segmentSize * segments, 0.2f);
		((BoxCollider)transform.collider).center = new Vector3(0, 0.5f * segmentSize * segments, 0);
	}

	public virtual void Update ()
	{
		float[] samples = audio.GetOutputData(256, 0);
		
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		for(int i = 0; i < segments; i++)
		{	
			
			// Scale falls linearly from 1 at the first point toward 1/segments at the last. For
			// example, point 5 of 20 gives 0.75.
			float scale = 1 - i / (1f * segments);
			yPosition = (audio.volume) * samples[i] * scale;
			
			Vector3 pos = new Vector3(i * segmentSize, waveScale * yPosition, 0);
			// Subtracting xOffset shifts the whole line along local x, and segments must not
			// exceed the 256 samples read.
			lineRenderer.SetPosition(i, pos - new Vector3(xOffset, 0, 0));
		}
	}
	
	public virtual void Main()
	{
	}
}
