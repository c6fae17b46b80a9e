/*
 * Destroys this object at start when the TutorailCompleted preference is 1.
 */
using UnityEngine;

public class DestTapTouchCol : MonoBehaviour {
void  Start ()
	{
		if(PlayerPrefs.GetInt("TutorailCompleted")==1){
		Destroy(gameObject);
		}
	}
}
