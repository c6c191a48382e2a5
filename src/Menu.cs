/*
 * Runs the pause menu: Escape opens it, hiding GUIobjects and the crosshair, disabling MouseLook
 * and FPSInputController and freeing the cursor, and RESUME reverses each step. All drawing uses a
 * 900x600 layout scaled to the screen. The menu also flips mouse Y inversion, lists the controls
 * and, outside web player builds, offers an EXIT button.
 */
using UnityEngine;

[System.Serializable]
public partial class Menu : MonoBehaviour {
    [System.NonSerialized]
    public static bool introActive = true;
    [System.NonSerialized]
    public static bool menuActive;
    public GUIStyle menuStyle;
    public GUIStyle controlStyle;
    GameObject camObj;
    public GameObject crossObj;
    public GameObject guiObj;
    bool isWebPlayer;
    string mouseCheck = string.Empty;
    bool mouseInvert;
    public float originalWidth = 900.0f;
    public float originalHeight = 600.0f;
    private Vector3 scale;
    public float centreX;
    public float centreY;

    /// <summary>
    /// Uses the initializer values, giving 450 and 300; later changes to originalWidth or
    /// originalHeight do not update these centres.
    /// </summary>
    public Menu() {
        centreX = originalWidth / 2;
        centreY = originalHeight / 2;
    }

    public virtual void Awake() {
        guiObj = GameObject.Find("GUIobjects");
        camObj = GameObject.Find("PlayerCam");
        // Passing false shows the GUI objects and enables movement and look, so play starts
        // unpaused.
        hideObjectsLockMovement(false);
        if (Application.platform == RuntimePlatform.WindowsWebPlayer ||
            Application.platform == RuntimePlatform.OSXWebPlayer)
            isWebPlayer = true;
        else isWebPlayer = false;
    }
    
    public virtual void Start() {      
        lockHideCursor(true);
    }
    
    public virtual void Update() {
    }
    
    public virtual void OnGUI() {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 oldGUI = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        // OnGUI can run several times in one frame and GetKeyDown stays true for that frame, so
        // this block may repeat; each step only sets state, so repeats change nothing.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            menuActive = true;
            hideObjectsLockMovement(true);
            lockHideCursor(false);
        }
        if (menuActive) {
            if (GUI.Button(new Rect(centreX-150, centreY-100, 300, 40), "RESUME", menuStyle)) {
                menuActive = false;
                hideObjectsLockMovement(false);
                lockHideCursor(true);
            }
            if (GUI.Button(new Rect(centreX-150, centreY-50, 300, 40), "INVERT MOUSE  "+mouseCheck, menuStyle)) {
                mouseInvert = !mouseInvert;
                // Both branches negate sensitivityY, so each click flips its sign; mouseInvert
                // only chooses whether the label shows X.
                if (mouseInvert) {
                    mouseCheck = "X";
                    ((MouseLook)camObj.GetComponent(typeof(MouseLook))).sensitivityY = -((MouseLook)camObj.GetComponent(typeof(MouseLook))).sensitivityY;
                } else {
                    mouseCheck = string.Empty;
                    ((MouseLook)camObj.GetComponent(typeof(MouseLook))).sensitivityY = -((MouseLook)camObj.GetComponent(typeof(MouseLook))).sensitivityY;
                }
            }
            GUI.Box(new Rect(centreX-150, centreY-0, 300, 20), "ASDW : MOVE", controlStyle);
            GUI.Box(new Rect(centreX-150, centreY+25, 300, 20), "MOUSE : LOOK", controlStyle);
            GUI.Box(new Rect(centreX-150, centreY+50, 300, 20), "LMB : INTERACT", controlStyle);
            GUI.Box(new Rect(centreX-150, centreY+75, 300, 20), "RMB : DELETE", controlStyle);
            GUI.Box(new Rect(centreX-150, centreY+100, 300, 20), "0-9 : LOOP", controlStyle); 
            // Web player builds never get the EXIT button; isWebPlayer is set once in Awake.
            if (!isWebPlayer) {
                if (GUI.Button(new Rect(centreX-150, centreY+140, 300, 20), "EXIT", menuStyle)) { Application.Quit(); }
            }
        }
        // Restores the matrix saved above so later GUI code draws unscaled.
        GUI.matrix = oldGUI;
    }
    
    public virtual void hideObjectsLockMovement(bool hide) {
        guiObj.active = !hide;
        crossObj.active = !hide;
        ((MouseLook)camObj.GetComponent(typeof(MouseLook))).enabled = !hide;
        ((FPSInputController)camObj.GetComponent(typeof(FPSInputController))).enabled = !hide;
    }
    
    public virtual void lockHideCursor(bool cursorLock) {
        Screen.lockCursor = cursorLock;
        Screen.showCursor = !cursorLock;
    }
}
