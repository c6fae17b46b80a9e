/*
 * Pops up when coins run short. The caller passes in the panel to hide through GetDeactiveHUD, and
 * Select then hides that panel and this popup and opens the shop on its store tab.
 */
using UnityEngine;
/// <summary>
/// Purchase coins script controll the FLOW in case of the less coins
/// where the kid don't have the Sufficient coins to buy the power Power ups or the collectable item
/// such as doublecoins spped etc.
/// </summary>
public class PurchaseCoinsPanelScript :
 MonoBehaviour 
{  
	/// <summary>
	/// The shop menu reference.
	/// </summary>
	public GameObject ShopMenu;
	
	/// <summary>
	/// The shop script ref.
	/// </summary>
	ShopScript ShopScriptRef;
	/// <summary>
	/// The deactivehud reference to store the gameobject which need to deactive when the
	/// pop for display.
	/// </summary>
	GameObject DeactiveHUD;
	
	// Use this for initialization
	void Start ()
	{

		// Cached in Start, so ShopMenu must carry a ShopScript.
		ShopScriptRef = ShopMenu.GetComponent<ShopScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Gets the deactive HUD.
	/// </summary>
	/// <param name="HUD">The false HUD.</param>
	public void GetDeactiveHUD(GameObject	 HUD)
	{
		// Must be called before Select is pressed, or DeactiveHUD is still null when it is hidden.
		DeactiveHUD = HUD;
	}
	/// <summary>
	/// Method is called when the select (select) button is clicked and it will show the shop after de activation of all the hud.
	/// </summary>
	void SelectButtonOnClick()
	{
		
		this.gameObject.SetActive (false);
		DeactiveHUD.SetActive (false);
		ShopMenu.SetActive (true);
		// Called after activation so the shop opens on the store tab rather than the tab it showed
		// last.
		ShopScriptRef.StoreButtonClickOnStoreShop ();

	}
	/// <summary>
	/// Method is called when the CANCEL button is clicked and it will close the purchase menu.
	/// </summary>
	void CancelButtonOnClick()
	{
		this.gameObject.SetActive (false);
	}
}
