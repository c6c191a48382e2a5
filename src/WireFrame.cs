/*
 * Turns on wireframe drawing just before this camera renders and off right after, so other cameras
 * draw normally.
 */
using UnityEngine;

[System.Serializable]
public class WireFrame : MonoBehaviour
{
	public virtual void OnPreRender()
	{
		GL.wireframe = true;
	}

	public virtual void OnPostRender()
	{
		GL.wireframe = false;
	}
	public virtual void Main()
	{
	}
}
