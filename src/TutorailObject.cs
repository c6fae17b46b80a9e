/*
 * Destroys this object at start once the TutorailCompleted pref equals 1.
 */
using UnityEngine;

public class TutorailObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("TutorailCompleted") == 1)
		{
			Destroy(gameObject);
		}	
	}
}
