// Stand-in for the Standard Assets FPSInputController script, written from its callers (IntroText,
// Menu): moves its object along its facing on the ground plane by the "Horizontal" and "Vertical" axes.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public float speed = 3f;

	public virtual void Update()
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		forward.y = 0;
		if (forward.magnitude == 0)
			return;
		forward = forward * (1 / forward.magnitude);
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		transform.position = transform.position
			+ (right * Input.GetAxis("Horizontal") + forward * Input.GetAxis("Vertical")) * (speed * Time.deltaTime);
	}
}
