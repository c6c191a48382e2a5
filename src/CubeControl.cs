/*
 * Fades this object's audio down while the static ambienceOn flag is false and back up while it is
 * true, one multiplicative step per frame.
 */
using UnityEngine;

[System.Serializable]
public class CubeControl : MonoBehaviour {
    [System.NonSerialized]
    public static bool ambienceOn = true;
    private float fadeSpeed = 0.99f;
    // Use this for initialization
    public virtual void Start() {
        audio.volume = 0.20f;
    }
    
    // Update is called once per frame
    public virtual void Update() {
        if (!ambienceOn && audio.volume > 0.02f) {
            audio.volume *= fadeSpeed;
        } else if (ambienceOn && audio.volume < 0.5f) {
            // Dividing by 0.99 raises volume about 1% a frame, from 0.20 until it reaches 0.5.
            audio.volume /= fadeSpeed;
        }
    }
}
