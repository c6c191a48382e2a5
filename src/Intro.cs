/*
 * Declares intro-screen settings and a static introActive flag that other code can read. Its only
 * behaviour is the cursor handling done on start.
 */
using UnityEngine;

[System.Serializable]
public class Intro : MonoBehaviour
{
	[System.NonSerialized]
	public static bool introActive = true;
	public GUIStyle menuStyle;
	public GameObject camObj;
	public GameObject crossObj;
	private GameObject guiObj;
	private GameObject menuObj;
	public float originalWidth = 900f;
	public float originalHeight = 600f;
	private Vector3 scale;

	/// <summary>
	/// Caches MenuScreen by name at start and locks the cursor.
	/// </summary>
	public virtual void  Start ()
	{
		menuObj = GameObject.Find("MenuScreen");
		cursorLock(true);
	}

	public virtual void  Update ()
	{
	}
	
	/// <summary>
	/// Locking and showing are always set opposite. True hides and locks the cursor, and false
	/// frees and shows it.
	/// </summary>
	public virtual void cursorLock(bool lockState)
	{
		Screen.lockCursor = lockState;
		Screen.showCursor = !lockState;
	}
	public virtual void Main()
	{
	}
}
