/*
 * Plays this object's clip at volume 0.5 whenever something enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class MuteSweep : MonoBehaviour {
    float maxVolume = 0.5f;

    public virtual void Start() {
        audio.volume = 0.1f;
        audio.Stop();
    }

    public virtual void sweepSignal() {
        // A signal during playback is ignored, so the clip never restarts midway.
        if (!(audio.isPlaying)) {
            audio.volume = maxVolume;
            audio.Play();
        }
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        sweepSignal();
    }
    
    public virtual void OnTriggerExit(Collider other) {
    }
}
