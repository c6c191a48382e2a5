/*
 * Shows timed intro text while holding the player still: Awake disables movement and mouse look on
 * PlayerCam, the Start coroutine steps through the fade phases, and Update applies the fade while
 * _fading is set. When the sequence ends, or at once if skipIntro is true, input unlocks and the
 * crosshair appears.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroText : MonoBehaviour {
    [System.NonSerialized]
    public static bool _inputLock = true;
    public bool _fading = false;
    public float fadeRate = 0.95f;
    public GameObject crosshairObj;
    public GameObject camObj;
    public bool skipIntro = true;
    FPSInputController fpsC;
    GameObject cam;
    MouseLook mouseL;
    public virtual void Awake() {
        cam = GameObject.Find("PlayerCam");
        fpsC = (FPSInputController)cam.GetComponent(typeof(FPSInputController));
        mouseL = (MouseLook)cam.GetComponent(typeof(MouseLook));
        fpsC.enabled = false;
        mouseL.enabled = false;
    }
    
    public virtual IEnumerator Start() {
        // Alpha is set to 1 before any fade so the text starts fully opaque.
        Color textColor = this.guiText.font.material.color;
        textColor.a = 1;
        this.guiText.font.material.color = textColor;
        if (!skipIntro) {
            yield return new WaitForSeconds(3);
            _fading = true;
            yield return new WaitForSeconds(2);
            _fading = false;
            this.guiText.text = "PRISMS";
            textColor = this.guiText.font.material.color;
            textColor.a = 1;
            this.guiText.font.material.color = textColor;
            yield return new WaitForSeconds(3);
            _fading = true;
            yield return new WaitForSeconds(1);
        }
        _inputLock = false;
        turnOnCrossHair();
        mouseL.enabled = true;
        fpsC.enabled = true;
    }
    
    public virtual void Update() {
        // Any held key speeds up the fade for the rest of the run; nothing sets the rate back.
        if (Input.anyKey)
            fadeRate = 0.2f;

        if (_fading) {
            Color textColor = this.guiText.font.material.color;
            // Alpha shrinks geometrically: at 0.95 it is about 0.046 after 60 frames, at 0.2 below
            // 0.01 after 3.
            textColor.a = this.guiText.font.material.color.a * fadeRate;
            this.guiText.font.material.color = textColor;
        }
    }
    
    public virtual void turnOnCrossHair() {
        this.crosshairObj.active = true;
    }
    
    public virtual void turnOnMouseLook() {
        // Flips the current active value, so the result depends on the state before the call.
        camObj.GetComponent("MouseLook").active = !camObj.GetComponent("MouseLook").active;
    }

    public virtual void turnOffMouseLook() {
        camObj.GetComponent("MouseLook").active = !camObj.GetComponent("MouseLook").active;
    }
}
