/*
 * Sets the Stacey_Walk_Anim clip to a random speed between 0.6 and 0.65, once, at start.
 */
using UnityEngine;

public class StacyAnimSpeed : MonoBehaviour {
	public float Setspeed;
	// Use this for initialization
	void Start () 
	{
		Setspeed = Random.Range(0.6f, 0.65f);
		animation["Stacey_Walk_Anim"].speed = Setspeed;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
