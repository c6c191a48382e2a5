/*
 * Toggles the attached GUITexture between full opacity and quarter opacity on each call to fadeUp.
 * It starts at quarter opacity.
 */
using UnityEngine;

[System.Serializable]
public class KeyAlphaControl : MonoBehaviour
{
	public bool alphaFull;
	public float alphaValue;
	
	public KeyAlphaControl()
	{
		alphaValue = 0.25f;
	}

	public virtual void Start()
	{
		// Applies the constructor's 0.25 so the texture starts dim.
		setGuiAlpha();	
	}

	public virtual void Update()
	{
	}

	public virtual void fadeUp()
	{
		alphaFull = !alphaFull;
		if(alphaFull == true)
		{
			alphaValue = 1f;
			setGuiAlpha();
		}
		else if(alphaFull == false)
		{
			alphaValue = 0.25f;
			setGuiAlpha();
		}
	}

	public virtual void setGuiAlpha()
	{
		// Without a GUITexture this returns early, so fadeUp still flips alphaFull and alphaValue
		// with no visible change.
		GUITexture guiTexture = (GUITexture)GetComponent(typeof(GUITexture));
		if (guiTexture == null)
		return;
		// Change alpha
		{Color cCol = guiTexture.color;cCol.a = alphaValue;guiTexture.color = cCol;}
	}
	public virtual void Main()
	{
	}
}
