using UnityEngine;

/// <summary>
/// The player's clicks on what the crosshair points at, and the crosshair's colour. initialiseGrid
/// puts the player back where it started.
/// </summary>
[System.Serializable]
public class PlayerControl : MonoBehaviour {
    public GameObject crossObj;
    Vector3 startPosition;
    Quaternion startRotation;

    public virtual void Start() {
        startPosition = transform.position;
        startRotation = transform.rotation;
    }

    // Update is called once per frame
    public virtual void Update() {
        if (Menu.menuActive || IntroText._inputLock)
            return;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 10)) {
            crossObj.SendMessage("turnRed", SendMessageOptions.DontRequireReceiver);
            if (Input.GetMouseButtonDown(0)) {
                hit.collider.gameObject.SendMessage("clickSignal", SendMessageOptions.DontRequireReceiver);
                if (ControlPanelTrigger.clickable)
                    hit.collider.gameObject.SendMessage("levelSignal", SendMessageOptions.DontRequireReceiver);
            }
            if (Input.GetMouseButtonDown(1))
                hit.collider.gameObject.SendMessage("rightClick", SendMessageOptions.DontRequireReceiver);
        } else {
            crossObj.SendMessage("turnWhite", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void initialiseGrid() {
        transform.position = startPosition;
        transform.rotation = startRotation;
    }
}
