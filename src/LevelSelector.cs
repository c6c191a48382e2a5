/*
 * Adds a LineRenderer at start and redraws a fixed five-point zigzag in local space every physics
 * step. It also spins the object about a random axis plus a steady turn about up.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelector : MonoBehaviour
{
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	/// <summary>
	/// Each component of the random spin axis lies between -1 and 1.
	/// </summary>
	public Vector3 randomRotation = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
	public float lineWidthOne;
	public float lineWidthTwo;
	
	private int segments = 5;
	
	public virtual void Start()
	{	
		LineRenderer lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(lineWidthOne, lineWidthTwo);
		lineRenderer.SetVertexCount(segments);
		lineRenderer.useWorldSpace = false;
	}

	public virtual void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so these turns are per-second
		// rates.
		transform.Rotate(randomRotation * Time.deltaTime);
		transform.Rotate(Vector3.up * 50 * Time.deltaTime);
		
		// The points form a two-peak zigzag: (0,0), (0.5,1), (1,0), (1.5,1), (2,0). Each array
		// needs at least segments entries.
		float [] xPosition={0f,    0.5f, 1f,    1.5f, 2f};
		float [] yPosition={0f,   1f,    0f,    1f,   0f};
		
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		for(int i = 0; i < segments; i++)
		{
			Vector3 pos = new Vector3(xPosition[i], yPosition[i], 0);
			lineRenderer.SetPosition(i, pos);
		}
	}
	public virtual void Main()
	{
		Debug.Log("Length of Array" + segments);
	}
}
