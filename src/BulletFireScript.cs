/*
 * Moves the object along its local x axis each frame, but only after it first becomes visible;
 * leaving view stops and deactivates it.
 */
using UnityEngine;

public class BulletFireScript : MonoBehaviour {
	private Transform	myTransform;
	/// <summary>
	/// Stays 0 until OnBecameVisible sets 15.
	/// </summary>
	private float speed;
	/// <summary>
	/// Sign sets direction, 1 right and -1 left; 0 never moves.
	/// </summary>
	public int bulletDir;

	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		myTransform.Translate(Vector3.right * bulletDir * Time.deltaTime * speed);
	}

	void OnBecameInvisible(){
		speed = 0f;
		this.gameObject.active = false;
	}

	void OnBecameVisible(){
		speed = 15f;
	}

}
