using UnityEngine;

/// <summary>
/// Holds this spike's sound in a muted state with a click toggle, and forces full volume while the
/// player is in its trigger.
/// </summary>
[System.Serializable]
public class Mute : MonoBehaviour {
    /// <summary>
    /// Starts muted, so a spike is silent until clicked or entered.
    /// </summary>
    bool soundMuted = true;
    bool inTrigger;
    float fadeinSpeed = 0.05f;
    float fadeoutSpeed = 0.05f;
    float maxVolume = 0.5f;
    // Use this for initialization
    public virtual void Start() {
        audio.volume = 0;
    }
    
    // Update is called once per frame
    public virtual void Update() {
        if (soundMuted && !inTrigger && audio.volume > 0.0001f) {
                // Fades 5% per frame while the player is outside, until below 0.0001.
                audio.volume = audio.volume*(1-fadeoutSpeed);
        } else if (soundMuted && inTrigger || !soundMuted) {
            if (!(audio.volume >= maxVolume))
                audio.volume = maxVolume;
        }

    }
    
    public virtual void clickSignal() {
        soundMuted = !soundMuted;
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        inTrigger = true;
    }
    
    public virtual void OnTriggerExit(Collider other) {
        inTrigger = false;
    }
}
