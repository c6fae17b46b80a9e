/*
 * Spins the object -10 degrees about Z each frame while IsActive is set.
 */
using UnityEngine;

public class LoadingScreenRotation : MonoBehaviour {
	public bool IsActive;
	float rotSpeed;
	void  Update (){
	if(IsActive){
		transform.Rotate(new Vector3 (0, 0, -10));
	}
	}
	void  OnEnable (){
		IsActive =true;
	}
}
