using UnityEngine;

[System.Serializable]
public class BoundaryLock : MonoBehaviour {
    // Use this for initialization
    public virtual void Start() {
    }
    // Update is called once per frame
    public virtual void Update() {
        // Clamps each axis separately to a 10-unit square centred on the origin, so the player can
        // never leave the spike grid.
        Vector3 pos = transform.position;
        pos.x = Mathf.Clamp(pos.x, -5.0f, 5.0f);
        transform.position = pos;

        pos = transform.position;
        pos.z = Mathf.Clamp(pos.z, -5.0f, 5.0f);
        transform.position = pos;
    }
}
