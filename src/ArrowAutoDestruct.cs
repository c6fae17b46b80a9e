/*
 * Tutorial arrow: slows time to half speed while visible, and on leaving view restores it, closes
 * the tutorial HUD and destroys itself three seconds later.
 */
using UnityEngine;

public class ArrowAutoDestruct : MonoBehaviour 
{
	private bool wasVisible = false;
	ClickManager ClickManagerRef;
	ObstacleSpawnNew obstacleScriptReff ;
	void Awake()
	{
		 ClickManagerRef = GameObject.Find("Panel").GetComponent<ClickManager>();
		obstacleScriptReff = GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
	}
	void OnBecameVisible()
	{
		wasVisible = true;
		Time.timeScale=0.5f;

	}
	void OnBecameInvisible() {
  		Time.timeScale=1;
  		if (wasVisible) {
     	wasVisible = false;

		// Counter values 1 through 7 all close the tutorial HUD; any other value leaves it as it
		// is.
		switch (PlayerPrefs.GetInt("TutorailHudCounter")) 
		{
			case 1:
			ClickManagerRef.DeactiveTutorialHUD();
				break;
			case 2:

				ClickManagerRef.DeactiveTutorialHUD();
		
				break;
			case 3:

				ClickManagerRef.DeactiveTutorialHUD();
			
				break;
			case 4:

				ClickManagerRef.DeactiveTutorialHUD();
			
				break;
			case 5:

				ClickManagerRef.DeactiveTutorialHUD();
			
				break;
			case 6:

				ClickManagerRef.DeactiveTutorialHUD();
			
				break;
			case 7:

				ClickManagerRef.DeactiveTutorialHUD();
			
				break;
			default:
		
				break;
		}
     	Invoke("AutoDestruct",3);
  		}
	}
	void AutoDestruct()
	{
		// Calls the spawner's tutorial start with 0 just before the arrow is removed.
		obstacleScriptReff.StartTutorailGo(0);
		Destroy(gameObject);
	}
}
