// Stand-in for the Standard Assets MouseLook script, written from its callers (IntroText, Menu):
// turns its object by the mouse, "Mouse X" about the world's up axis, "Mouse Y" about its own x axis.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivityX = 10f;
	public float sensitivityY = 10f;

	public virtual void Update()
	{
		transform.rotation = Quaternion.Euler(0, Input.GetAxis("Mouse X") * sensitivityX, 0) * transform.rotation
			* Quaternion.Euler(-Input.GetAxis("Mouse Y") * sensitivityY, 0, 0);
	}
}
