/*
 * Keeps the attached GameObject alive across scene loads by flagging it in Awake.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroy : MonoBehaviour {
    public virtual void Awake() {
        Object.DontDestroyOnLoad(transform.gameObject);
    }
}
