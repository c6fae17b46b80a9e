/*
 * Each time this object is enabled, it shows the saved like states on the Facebook, other Facebook
 * and Twitter buttons. For each liked button it swaps the sprite to the pressed image and sets the
 * label to Liked.
 */
using UnityEngine;

public class FaceBookTwitterLikeButtonScript : MonoBehaviour {
	
	public GameObject FacebookLikeButton;
	private UISprite Facebooksprite;
	
	public GameObject FacebookOtherLikeButton;
	private UISprite FacebookOthersprite;
	
	public GameObject TwitterLikeButton;
	
	private UISprite Twittersprite;
	
	private UILabel FacebookLabel;
	private UILabel FacebookOtherLabel;
	private UILabel TwitterLabel;
	// Use this for initialization
	void Awake () {

		// The child lookups are cached here because Unity runs Awake before OnEnable, so OnEnable
		// can use them.
		FacebookOthersprite = FacebookOtherLikeButton.GetComponentInChildren<UISprite>();
		FacebookOtherLabel = FacebookOtherLikeButton.GetComponentInChildren<UILabel>();

		Facebooksprite = FacebookLikeButton.GetComponentInChildren<UISprite>();
		Twittersprite = TwitterLikeButton.GetComponentInChildren<UISprite>();
		FacebookLabel = FacebookLikeButton.GetComponentInChildren<UILabel>();
		TwitterLabel = TwitterLikeButton.GetComponentInChildren<UILabel>();

	}
	
	void Start () {
	
	}
	void Update () {
	
	
	}
	
	
	void OnEnable(){
		
		// GetInt returns 0 for a missing key, so a button keeps its authored look unless its flag
		// is 1; nothing here switches it back.
		if(PlayerPrefs.GetInt("FacebookLikeButton")==1)
	
	
		{
		Facebooksprite.spriteName ="like-button_Pressed";
		FacebookLabel.text = "Liked";
		}
		
		if(PlayerPrefs.GetInt("TwitterLikeButton")==1)
			

		{
		Twittersprite.spriteName ="like-button_Pressed";
		 TwitterLabel.text = "Liked";
		}
		
		
		if(PlayerPrefs.GetInt("FacebookLikeOtherButton")==1)
			
			
		{
			FacebookOthersprite.spriteName ="like-button_Pressed";
			FacebookOtherLabel.text = "Liked";
		}
		
	}
}
