/*
 * Shows the splash for four seconds and then loads the main scene. Meanwhile, if the stored day is
 * not today, it flags that a date gift is due.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Splash script is used to controll the Splash flow.
/// </summary>
public class SplashScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		StartCoroutine (loadScene ());
		// Compares short date strings, which follow the device's culture format.
		if (!PlayerPrefs.GetString ("DailyDate").Equals (DateTime.Now.Date.ToShortDateString())) {
			
			PlayerPrefs.SetInt ("GiftAccordingToDate",1);
		} 
	}
	/// <summary>
	/// I numerator to load the jumping kid scene.
	/// </summary>
	/// <returns>The scene.</returns>
	IEnumerator loadScene() 
	{
		yield return new WaitForSeconds(4f);
    Application.LoadLevel ("JumpingKid");

	}
}
