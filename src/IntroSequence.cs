/*
 * Runs a title intro: the GUI objects and player controls stay off while a clip plays, the title
 * text changes with playback position, and when playback ends the controls return and levels 1 and
 * 2 are loaded. Awake must find PlayerCam and GUIobjects before Start uses them. With skipIntro
 * set no audio plays, so the first OnGUI ends the intro.
 */
using UnityEngine;

[System.Serializable]
public partial class IntroSequence : MonoBehaviour {
    [System.NonSerialized]
    public static bool introActive = true;
    public GUIStyle introStyle;
    GameObject camObj;
    GameObject guiObj;
    string titleText = string.Empty;
    public float originalWidth = 900.0f;
    public float originalHeight = 600.0f;
    private Vector3 scale;
    public bool skipIntro;
    public virtual void Awake() {
        camObj = GameObject.Find("PlayerCam");
        guiObj = GameObject.Find("GUIobjects");
        Screen.fullScreen = true;
    }
    
    public virtual void Start() {
        lockHideCursor(true);
        hideObjectsLockMovement(true);
        if (!skipIntro) audio.Play();
    }
    
    public virtual void Update() {
    }
    
    public virtual void OnGUI() {
        // Maps a 900x600 layout onto the screen: at 1800x1200 scale is (2,2,1), so the 300x40
        // title box draws as 600x80 pixels.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var centreX = originalWidth / 2;
        var centreY = originalHeight / 2;
        Matrix4x4 oldGUI = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        if (audio.timeSamples > 162688) titleText = "65DAYSOFSTATIC";
        // Tested after the first check, so past 0.625 of the clip's samples this title replaces
        // the earlier one.
        if (audio.timeSamples > (audio.clip.samples * 0.625f)) titleText = "PRISMS";
        GUI.Box(new Rect(centreX-150, centreY-20, 300, 40), titleText, introStyle);

        if (!audio.isPlaying && introActive) {
            hideObjectsLockMovement(false);
            Application.LoadLevel(1);
            Application.LoadLevel(2);
            // Clearing the static flag keeps this block from running again on later GUI calls.
            introActive = false;
        }
        GUI.matrix = oldGUI;
    }
    
    public virtual void hideObjectsLockMovement(bool hide) {
        guiObj.active = !hide;
        ((MouseLook)camObj.GetComponent(typeof(MouseLook))).enabled = !hide;
        ((FPSInputController)camObj.GetComponent(typeof(FPSInputController))).enabled = !hide;
    }
    
    public virtual void lockHideCursor(bool cursorLock) {
        Screen.lockCursor = cursorLock;
        Screen.showCursor = !cursorLock;
    }
}
