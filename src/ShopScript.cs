/*
 * Tabbed shop with power ups, free candies, store and extra pages. Awake caches three tab
 * background sprites, and Start records the grid's starting position. Each tab method moves the
 * grid back to that position, highlights its own tab and shows only its own page. The store tab
 * method is public so other panels can open the shop straight on it. Escape closes the shop while
 * the diamond panel is up, and otherwise reloads the main scene.
 */
using UnityEngine;
/// <summary>
/// Shop script controlls the flow of the shop menu.
/// </summary>
public class ShopScript : MonoBehaviour
{
	/// <summary>
	/// The PowerUps menu.
	/// </summary>
	public GameObject BoostShop;
	/// <summary>
	/// The get candies menu.
	/// </summary>
	public GameObject GetCandiesShop;
	/// <summary>
	/// The store menu.
	/// </summary>
	public GameObject StoreShop;
	/// <summary>
	/// The shop menu.
	/// </summary>
	public GameObject ShopMenu;
	/// <summary>
	/// The main menu.
	/// </summary>
	public GameObject MainMenu;
	/// <summary>
	/// The grid gameobject.
	/// </summary>
	public GameObject StoreGrid;
	/// <summary>
	/// Fourth page, shown only by the extra tab method, which leaves the tab sprites and labels as
	/// they were.
	/// </summary>
	public GameObject ExtraShop;
	/// <summary>
	/// The panel refrence.
	/// </summary>
	UIPanel ResetPanelSoftClipping;
	/// <summary>
	/// The store GRID original position
	/// </summary>
	Vector3 StoreGridPosition;
	/// <summary>
	/// The top text label which is print the status of the menusS
	/// </summary>
	public UILabel TopTextLabel;
	/// <summary>
	/// The powerups label reference to change the color  
	/// </summary>
	public UILabel PowerupsLabel;
	/// <summary>
	/// The get candies label.
	/// </summary>
	public UILabel GetCandiesLabel;
	/// <summary>
	/// The store label.to change  the color
	/// </summary>
	public UILabel StoreLabel;
	/// <summary>
	/// The boost button reference su=o that initial sprite we can store.
	/// </summary>
	public GameObject BoostButton;
	/// <summary>
	/// The get candies button reference to store the starting sprite.
	/// </summary>
	public GameObject GetCandiesButton;
	/// <summary>
	/// The store button reference to store the starting sprite.
	/// </summary>
	public GameObject StoreButton;
	/// <summary>
	/// Background hidden along with the shop when Escape closes it over the diamond panel.
	/// </summary>
	public GameObject Bg;
 /// <summary>
 /// While this is active, Escape closes the shop instead of reloading the scene.
 /// </summary>
 public GameObject Buy_Diamond_HUD;
  /// <summary>
  /// Found as children named "Background"; the tab methods swap their sprite names to show which
  /// tab is pressed.
  /// </summary>
  UISlicedSprite BoostButtonSprite;
  UISlicedSprite GetCandiesButtonSprite;
  UISlicedSprite StoreButtonSprite;
 
  void Awake()
  {
    BoostButtonSprite = BoostButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();

    GetCandiesButtonSprite = GetCandiesButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();

    StoreButtonSprite = StoreButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
  }
	// Use this for initialization
	void Start ()
	{
		// Saved once so that every tab switch can scroll the grid back to where it started.
		StoreGridPosition = StoreGrid.transform.localPosition;
		// If the grid's third child is active at start, the store tab is drawn as pressed.
		if (StoreGrid.transform.GetChild(2).gameObject.activeSelf) {
			BoostButtonSprite.spriteName = "Boost";
			GetCandiesButtonSprite.spriteName="get-coin";
			StoreButtonSprite.spriteName="StorePressed";
		}
		

	}
	void OnEnable()
	{


		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(Buy_Diamond_HUD.activeSelf){
				this.gameObject.SetActive(false);
				Bg.SetActive(false);
			}else{
      Application.LoadLevel("JumpingKid");
			//Go to Previous Menu.
			}
		}

	}
	/// <summary>
	/// Boosts the button click on store shop.
	/// </summary>
	void BoostButtonClickOnStoreShop()
	{
   BoostButtonSprite.spriteName="BoostPressed";
    GetCandiesButtonSprite.spriteName="get-coin";
    StoreButtonSprite.spriteName="store";

    // Resets the scroll to the saved start and, as the other tabs do, stops any SpringPosition
    // that would keep moving the grid.
    StoreGrid.transform.localPosition = StoreGridPosition;
		if (StoreGrid.GetComponent<SpringPosition>()) {
			StoreGrid.GetComponent<SpringPosition>().enabled=false;
		}
		// One color tag marks the selected tab label and the other marks the rest, so each tab
		// method sets all three labels.
		PowerupsLabel.text="[aa980a]Power\nups[-]";
		GetCandiesLabel.text="[f3da0e]Free\nCandies[-]";
		StoreLabel.text="[f3da0e]Store[-]";
		TopTextLabel.text="Power Ups";
		BoostShop.SetActive (true);
		GetCandiesShop.SetActive (false);
		StoreShop.SetActive (false);
		ExtraShop.SetActive (false);
		
	}
	/// <summary>
	/// Gets the candies button click on store shop.
	/// </summary>
	public void GetCandiesButtonClickOnStoreShop()
	{
    BoostButtonSprite.spriteName="Boost";
    GetCandiesButtonSprite.spriteName="CandiesPressed";
    StoreButtonSprite.spriteName="store";

    StoreGrid.transform.localPosition = StoreGridPosition;
		// An active SpringPosition would keep moving the grid after the reset, so it is switched
		// off first.
		if (StoreGrid.GetComponent<SpringPosition>()) {
			StoreGrid.GetComponent<SpringPosition>().enabled=false;
		}

		PowerupsLabel.text="[f3da0e]Power\nups[-]";
		GetCandiesLabel.text="[aa980a]Free\nCandies[-]";
		StoreLabel.text="[f3da0e]Store[-]";
		TopTextLabel.text="Get Candies";
		BoostShop.SetActive (false);
		GetCandiesShop.SetActive (true);
		StoreShop.SetActive (false);
		ExtraShop.SetActive (false);
		
	}
	/// <summary>
	/// Stores the button click on store shop.
	/// </summary>
	public void StoreButtonClickOnStoreShop()
	{
    BoostButtonSprite.spriteName="Boost";
    GetCandiesButtonSprite.spriteName="get-coin";
    StoreButtonSprite.spriteName="StorePressed";

    StoreGrid.transform.localPosition = StoreGridPosition;
		if (StoreGrid.GetComponent<SpringPosition>()) {
			StoreGrid.GetComponent<SpringPosition>().enabled=false;
		}
		PowerupsLabel.text="[f3da0e]Power\nups[-]";
		GetCandiesLabel.text="[f3da0e]Free\nCandies[-]";
		StoreLabel.text="[aa980a]Store[-]";
		TopTextLabel.text="Store";
		BoostShop.SetActive (false);
		GetCandiesShop.SetActive (false);
		StoreShop.SetActive (true);
		ExtraShop.SetActive (false);
		
	}
	/// <summary>
	/// Extraes the button click on store shop.
	/// </summary>
	public void ExtraButtonClickOnStoreShop()
	{
		StoreGrid.transform.localPosition = StoreGridPosition;
		if (StoreGrid.GetComponent<SpringPosition>()) {
			StoreGrid.GetComponent<SpringPosition>().enabled=false;
		}
		
		TopTextLabel.text="Extra";
		BoostShop.SetActive (false);
		GetCandiesShop.SetActive (false);
		StoreShop.SetActive (false);
		ExtraShop.SetActive (true);
		
		
	}
	

	
	/// <summary>
	/// Home button click on store shop.
	/// </summary>
	void HomeButtonClickOnStoreShop()
	{
		// Hides the shop and shows the main menu, leaving Bg as it is.
		this.gameObject.SetActive (false);
		MainMenu.SetActive (true);
		
		
	}
}
