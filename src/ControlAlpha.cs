/*
 * Alternates the GUITexture on this object between two assigned textures, switching which one
 * shows every 300 frames.
 */
using UnityEngine;

[System.Serializable]
public class ControlAlpha : MonoBehaviour {
    public Texture asdwTex;
    public Texture arrowTex;

    bool ASDWon = true;
    
    // Use this for initialization
    public virtual void Start() {
    }
    
    // Update is called once per frame
    public virtual void Update() {
        if (ASDWon)
            ((GUITexture)transform.GetComponent(typeof(GUITexture))).texture = asdwTex;
        else
            ((GUITexture)transform.GetComponent(typeof(GUITexture))).texture = arrowTex;

        // The flag flips on frames 300, 600 and so on; 60*5 counts frames, not seconds.
        if (Time.frameCount % (60*5) == 0) ASDWon = !ASDWon;
    }
}
