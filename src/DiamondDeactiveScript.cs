/*
 * Deactivates this object once no camera renders it any longer.
 */
using UnityEngine;

public class DiamondDeactiveScript : MonoBehaviour {

	void  OnBecameInvisible ()
	{

		gameObject.active=false;
	}
}
