/*
 * At start, logs "Ad Init" to the NGUI debug output only when the device reaches the internet over
 * LAN or mobile data.
 */
using UnityEngine;

public class AdInitScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			NGUIDebug.Log("Ad Init");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
