/*
 * Renders the audio output as a jittering scatter of lengthOfLineRenderer points. Each frame,
 * every point gets random x and z inside a footprint that widens with volume, and a height from
 * the absolute sample. On the first frame that has a clip, playback is started in step with the
 * SilentClick object's audio source. The colours are static, so they are shared by every instance.
 */
using UnityEngine;

[System.Serializable]
public class RenderWild : MonoBehaviour
{
	[System.NonSerialized]
	public static Color c1 = Color.white;
	[System.NonSerialized]
	public static Color c2 = Color.white;
	
	public float yPosition;
	public float lineWidthOne;
	public float lineWidthTwo;
	public float footPrint;
	
	public int lengthOfLineRenderer = 20;
    private bool startingUp = true;
	
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		// Fetches an existing LineRenderer instead of adding one, so the object must already carry
		// one.
		LineRenderer lineRenderer = (LineRenderer)gameObject.GetComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(lineWidthOne, lineWidthTwo);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
		lineRenderer.useWorldSpace = false;
	}

	public virtual void Update()
	{
        // Nothing is drawn and playback does not start until a clip is assigned.
        if(audio.clip == null)
            return;
	
		// Runs once. It starts playback silent, jumps to the SilentClick source's current sample
		// so both play in step, then raises the volume to 0.25.
		if(startingUp)
		{
			GameObject go = GameObject.Find("SilentClick");
			AudioSource asrc = go.GetComponent(typeof(AudioSource)) as AudioSource;
			audio.volume = 0f;
			audio.Play();
			audio.timeSamples = asrc.timeSamples;
			audio.volume = 0.25f;
			startingUp = false;
		}
		
		float[] samples = audio.GetOutputData(lengthOfLineRenderer, 0);
		LineRenderer lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		for(int i = 0; i < lengthOfLineRenderer; i++)
		{
			yPosition = (audio.volume) * samples[i];
			// At volume 0.25 with footPrint 1, x and z each stay within plus or minus 0.35.
			float xPosition = (audio.volume + 0.1f) * Random.Range(-footPrint, footPrint);
			float zPosition = (audio.volume + 0.1f) * Random.Range(-footPrint, footPrint);
			Vector3 pos = new Vector3(xPosition, 20 * Mathf.Abs(yPosition), zPosition);
			lineRenderer.SetPosition(i, pos);
		}
	}
	
	public virtual void rightClick()
	{
		Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
