/*
 * Logs a message when an object tagged KidPlayer enters this trigger.
 */
using UnityEngine;

public class StacyDeactivate : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == "KidPlayer") {
						Debug.Log ("collision achieved");
				}

	}
}
