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
        float nx = Mathf.Clamp(transform.position.x, -5.0f, 5.0f);
        Vector3 pos = transform.position;
        pos.x = nx;
        transform.position = pos;

        float nz = Mathf.Clamp(transform.position.z, -5.0f, 5.0f);
        pos = transform.position;
        pos.z = nz;
        transform.position = pos;
    }
}
