/*
 * Each frame casts a ray 10 units along the object's forward axis and prints whether any collider
 * lies in that range.
 */
using UnityEngine;

[System.Serializable]
public class Crosshair : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		if (Physics.Raycast (transform.position, fwd, 10)) {
			print ("There is something in front of the object!");
		} else {
			print ("...");
		}
	}
	
	public virtual void Main()
	{
	}
}
