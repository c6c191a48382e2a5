/*
 * Draws a line whose points swing sideways with the object's live audio output, forming a vertical
 * spike of segments points spaced segmentSize apart. Start sets up the LineRenderer and sizes the
 * box collider to the line's length; dangle -1 makes line and collider hang downward.
 */
using UnityEngine;

[System.Serializable]
public class RenderSpike : MonoBehaviour {
    public Color c1 = Color.yellow;
    public Color c2 = Color.red;
    public float fractionPlayed;
    public float xPosition;
    public float lineWidthOne;
    public float lineWidthTwo;
    public int waveScale;
    public int segments;
    public float segmentSize;
    public float edgeModifier;
    public bool fixedTop;
    public int dangle = -1;

    // Use this for initialization
    public virtual void Start() {
        var lineRenderer = (LineRenderer)gameObject.GetComponent(typeof(LineRenderer));
        lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
        lineRenderer.SetColors(c1, c2);
        lineRenderer.SetWidth(lineWidthOne, lineWidthTwo);
        lineRenderer.SetVertexCount(segments);
        lineRenderer.useWorldSpace = false;

        ((BoxCollider)transform.collider).size = new Vector3(0.1f, segmentSize * segments, 0.1f);
        ((BoxCollider)transform.collider).center = new Vector3(0, 0.5f * dangle * segmentSize * segments, 0);
    }
    
    // Update is called once per frame
    public virtual void Update() {
        float[] samples = audio.GetOutputData(segments, 0);
        var lr = (LineRenderer)GetComponent(typeof(LineRenderer));
        for (var i = 0; i < segments; i++) {
            // Weights each point's swing by position: with fixedTop the first point swings most
            // and the last least, otherwise the reverse; with 10 segments point 5 gets 0.5 either
            // way.
            if (fixedTop) edgeModifier = 1-(i/(1.0f*segments));
            else edgeModifier = (i/(1.0f*segments));
            xPosition = audio.volume * samples[i] * edgeModifier;

            Vector3 pos = new Vector3(waveScale*xPosition, i * segmentSize * dangle, 0);
            lr.SetPosition(i, pos);
        }

    }
}
