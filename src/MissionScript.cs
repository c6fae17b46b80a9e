/*
 * Each time the panel is enabled it shows the next mission and its coin reward, or a completion
 * message once all missions are flagged done. Home and Store swap panels, and Escape reloads the
 * main scene.
 */
using UnityEngine;
/// <summary>
/// Mission script controll the flow of the mission menu.
/// </summary>
public class MissionScript : MonoBehaviour 
{
	
	/// <summary>
	/// The play reference to store the gameobejct
	/// </summary>
	public GameObject MainMenu;
	/// <summary>
	/// The store menu.
	/// </summary>
	public GameObject StoreMenu;
	/// <summary>
	/// The background reference to store the gameobejct
	/// </summary>
	public GameObject Bg;
	/// <summary>
	/// These labels sit inside CenterObj, which is hidden once every mission is completed.
	/// </summary>
	public UILabel MissionNoLabel;
	public UILabel RewardCoinsLabel;
	public GameObject CenterObj;
	public GameObject allmissionsdoneLabel;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
     Application.LoadLevel("JumpingKid");
			//Go to Previous Menu.
		}
	}
	/// <summary>
	/// Home button click on mission menu.
	/// </summary>
	void HomeButtonClickOnMissionMenu()
	{
	             
		MainMenu.SetActive (true);
		this.gameObject.SetActive (false);
		Bg.SetActive (false);
		
	}
	/// <summary>
	/// Store button click on mission menu.
	/// </summary>
	void StoreButtonClickOnMissionMenu()
	{
		
		StoreMenu.SetActive (true);
		this.gameObject.SetActive (false);
		
		
		
	}
	void OnEnable()
	{
	// Any stored value other than zero counts as all missions completed.
	if (PlayerPrefs.GetInt ("AllMissionCompleted") == 0) {
			RewardCoinsLabel.text = "500";
			// The shown number is the stored mission index plus one, so a stored 2 shows "- 3".
			MissionNoLabel.text = "- " + (PlayerPrefs.GetInt ("MissionJum") + 1);
		} else {

					CenterObj.SetActive (false);
					allmissionsdoneLabel.SetActive (true);
					allmissionsdoneLabel.GetComponent <UILabel> ().text = "Congratulations!! \n All Missions completed.";
			}
	}
}
