/*
 * Draws four key hints in a cross near the bottom-left corner and fades their text. Each time the
 * fade reaches zero, the labels swap between arrow glyphs and W, A, S, D letters, and alpha resets
 * to 0.8.
 */
using UnityEngine;

[System.Serializable]
public class gbAlpha : MonoBehaviour
{
	public float alphaValue;
	public int centreX;
	public int centreY;
	public GUIStyle arrowsStyle;
	public float textFader;
	public string leftString;
	public string downString;
	public string rightString;
	public string upString;
	public bool _letters;
	
	public gbAlpha()
	{
		alphaValue = 0.2f;
		centreX = Screen.width / 2;
		centreY = Screen.height / 2;
		textFader = 0.8f;
	}

	public virtual void Start()
	{
		// Fade in
		{Color cCol = arrowsStyle.normal.textColor;cCol.a = 1;arrowsStyle.normal.textColor = cCol;}
		// Labels start as arrows, and the block above has already made the text fully opaque.
		leftString = "←";
		downString = "↓";
		rightString = "→";
		upString = "↑";
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// Before Start assigns the labels they are null, so nothing is drawn.
		if(leftString == null)
			return;
		
		GUI.Box(new Rect(18, Screen.height - 50, 32, 32),
		 leftString, arrowsStyle);
		GUI.Box(new Rect(18 + 32, Screen.height - 50, 32, 32),
		 downString, arrowsStyle);
		GUI.Box(new Rect(18 + 64, Screen.height - 50, 32, 32),
		 rightString, arrowsStyle);
		// The up box sits over the down box: x 50 equals 18 + 32, and it is 32 pixels higher.
		GUI.Box(new Rect(50, Screen.height - 82, 32, 32),
		 upString, arrowsStyle);
		
		// The fade steps once per OnGUI call, not per second. From 0.8 it takes about 400 calls to
		// reach zero.
		if(textFader > 0)
			textFader -= 0.002f;
		else
		{
			_letters = !_letters;
			textFader = 0.8f;
			if(_letters == true)
			{
				leftString = "A";
				downString = "S";
				rightString =	"D";
				upString = "W";
			}
			else
			{
				leftString = "←";
				downString = "↓";
				rightString = "→";
				upString = "↑";
			}
			
		}
		
		// Fade out
		{Color cCol = arrowsStyle.normal.textColor;cCol.a = textFader;arrowsStyle.normal.textColor = cCol;}
	}
	public virtual void Main()
	{
	}
}
