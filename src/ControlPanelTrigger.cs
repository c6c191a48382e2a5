using UnityEngine;

[System.Serializable]
public class ControlPanelTrigger : MonoBehaviour {
    /// <summary>
    /// Static so any script can read whether the player is inside this trigger; the last enter or
    /// exit wins.
    /// </summary>
    [System.NonSerialized]
    public static bool clickable;
    // Use this for initialization
    public virtual void Start() {
    }
    
    // Update is called once per frame
    public virtual void Update() {
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        clickable = true;
    }
    
    /// <summary>
    /// Any collider leaving clears the flag, even if another is still inside.
    /// </summary>
    public virtual void OnTriggerExit(Collider other) {
        clickable = false;
    }
}
