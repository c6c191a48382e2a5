/*
 * Controls the alpha of the crosshair GUITexture. Holding either mouse button sets it to 0.9, and
 * after release it decays by 20% per frame until it reaches 0.2 or less. turnRed and turnWhite
 * change the tint but keep the current alpha.
 */
using UnityEngine;

[System.Serializable]
public class CrossHairAlpha : MonoBehaviour
{
	public GUITexture gc;
	public float alphaValue;
	
	public CrossHairAlpha ()
	{
		alphaValue = 0.2f;
	}

	public virtual void Awake ()
	{
		gc = (GUITexture) gameObject.GetComponent(typeof(GUITexture));
	}

	public virtual void Update ()
	{
		if(Input.GetMouseButton(0) || Input.GetMouseButton(1))
		{
		alphaValue = 0.9f;
		Color cCol = gc.color;cCol.a = alphaValue;gc.color = cCol;
		}
		
		else if(alphaValue > 0.2f)
		{
		// Starting from 0.9, seven frames bring it under 0.2, since 0.9 * 0.8^7 is about 0.19.
		alphaValue *= 0.8f;
		Color cCol = gc.color;cCol.a = alphaValue;gc.color = cCol;
		}
	}

	public virtual void turnRed()
	{
		gc.color = new Color(0.5f, 0.1f, 0.1f, alphaValue);
	}

	public virtual void turnWhite()
	{
		gc.color = new Color(1,1,1, alphaValue);
	}
	public virtual void Main()
	{
	}
}
