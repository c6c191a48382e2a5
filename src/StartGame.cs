/*
 * A behaviour whose Unity callbacks are all empty.
 */
using UnityEngine;

[System.Serializable]
public class StartGame : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
