/*
 * Handles the not-enough-candies popup: cancel hides it and reopens the shop or gang panel, buy
 * hides it and opens the store HUD.
 */
using UnityEngine;

public class NotEnoughcandiesScript : MonoBehaviour 
{
	public GameObject Store_HUD;
	public GameObject Our_gang_HUD;
	public GameObject Buy_Diamond_HUD;

	public GameObject Store_Panel;
	public GameObject boost_Panel;
	public GameObject shopPanel;
	public GameObject gangPanel;

	
	// Use this for initialization
	void Start ()
	{
	
	}
	void OnCancelButtonPressed()
	{
		shopPanel.SetActive(true);
		gameObject.SetActive(false);
	}
	void OnCancelButtonPressedGang()
	{
		gangPanel.SetActive(true);
		gameObject.SetActive(false);
	}
	void OnBuyButtonPressed()
	{
		Store_HUD.SetActive(true);
		gameObject.SetActive(false);
		// When the diamond or gang HUD is showing, the store panel replaces the boost panel; the
		// gang HUD is also hidden.
		if(Buy_Diamond_HUD.activeSelf)
		{
			boost_Panel.SetActive(false);
			Store_Panel.SetActive(true);
		}
		if(Our_gang_HUD.activeSelf)
		{
			Our_gang_HUD.SetActive(false);
			boost_Panel.SetActive(false);
			Store_Panel.SetActive(true);
		}
	}
}
