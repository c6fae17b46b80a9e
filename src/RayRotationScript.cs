/*
 * Spins the object 120 degrees per second about world z, drawn in an early render queue.
 */
using UnityEngine;

public class RayRotationScript : MonoBehaviour 
{
	
	// Use this for initialization
	void Start ()
	{
		gameObject.renderer.material.renderQueue = 100;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(Vector3.forward * 120 * Time.deltaTime, Space.World);
	}
}
