/*
 * Spins the object, with spin speed scaled by tParam. After levelSignal, it cuts the global
 * listener volume and tParam by 10% per frame. Once they fall below 0.01, it restores full volume
 * and loads the next scene. The spin therefore slows together with the sound fade.
 */
using UnityEngine;

[System.Serializable]
public class SceneLoader : MonoBehaviour
{
	public bool clickable = true;
	private int maxScenes = 5;
	public float randomRotationY;
	public float randomRotationZ;
	public AudioClip thudClip;
	private GameObject camObj;
	public float tParam = 1f;
	public float speed = 200f;
	private bool levFader;
	
	public virtual void Start ()
	{
		camObj = GameObject.Find("PlayerCam");
		randomRotationY = Random.Range(-1f, 1f);
		// The build's scene count replaces the default of 5.
		maxScenes = Application.levelCount;
	}

	public virtual void Update ()
	{
		// Rotation of Cubes
		transform.Rotate(new Vector3(0, randomRotationY, 0) * 50 * Time.deltaTime * tParam);
		transform.Rotate(new Vector3(0, 0, randomRotationZ) * 50 * Time.deltaTime * tParam);
		
		if(levFader == true)
		{
			if (tParam > 0)
				tParam *= 0.9f;
			AudioListener.volume = tParam;
			
			if(tParam < 0.01f)
			{
				levFader = false;
				tParam = 1;
				AudioListener.volume = 1f;
				loadNextLevel(Application.loadedLevel + 1);
			}
		}
	}
	
	public virtual void levelSignal()
	{
		levFader = true;
		//   y rotation       z rotation		
		randomRotationY = Random.Range(-0.5f, 0.5f);
		randomRotationZ = Random.Range(-0.5f, 0.5f);
	}

	public virtual void loadNextLevel(int lev)
	{
		// Before the last scene, the camera object receives initialiseGrid and the given level
		// loads. From the last scene it loops back to scene 2.
		if(Application.loadedLevel < maxScenes-1)
		{
            camObj.SendMessage("initialiseGrid");
			Application.LoadLevel(lev);
		}
		else
			Application.LoadLevel(2);
	}

	public virtual void Main()
	{
	}
}
