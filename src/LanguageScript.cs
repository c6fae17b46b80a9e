/*
 * Closes the language panel and reopens the settings panel it was opened from.
 */
using UnityEngine;
/// <summary>
/// Language script controll the Language menu flow.
/// </summary>
public class LanguageScript : MonoBehaviour 
{
	/// <summary>
	/// The reference setting menu to store the gameobject.
	/// </summary>
	public GameObject SettingMenu;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Cross the button click on language menu.
	/// </summary>
	void CrossButtonClickOnLanguageMenu()
	{
		// Settings are shown before this panel hides itself.
		SettingMenu.SetActive (true);
		this.gameObject.SetActive (false);
		
	}
}
