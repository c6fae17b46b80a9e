/*
 * Plays the spider's death sprite and animation on request, then holds it at a fixed local
 * position every frame while the game runs.
 */
using UnityEngine;

public class SpiderDeathScript : MonoBehaviour 
{
	private PackedSprite SpiderPackedSprite;
	/// <summary>
	/// Set by DeathAnim; nothing here clears it, so the position hold lasts once started.
	/// </summary>
	private bool dying;
	MainScript mainScriptreff;
	// Use this for initialization
	void Start () 
	{
		SpiderPackedSprite = gameObject.GetComponent<PackedSprite>();
		mainScriptreff = GameObject.Find("GameManager").GetComponent<MainScript>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(dying)
		{
			if(mainScriptreff.gameState == GameState.GameRunning)
			{
				transform.localPosition = new Vector3(0.038f, -1.47f, -0.096f);
			}
			
		}
	
	}
	public void DeathAnim()
	{
		SpiderPackedSprite.PlayAnim(1);
	
		animation.Play("spiderdeath");
		dying=true;
	}
	void DeactivateSpider()
	{
		SpiderPackedSprite.PlayAnim(0);
	}
}
