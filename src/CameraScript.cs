/*
 * Moves the camera with the player or the rocket booster, and switches scoring on.
 */
using UnityEngine;
 
public class CameraScript : MonoBehaviour 
{
    private bool followPlayer = false;
    private bool followRocket = false;
    private GameObject _player;
    private GameObject rocket;
    private Transform myTransform;                  
    private float cameraPosition;
	GameObject _MyPlayer ;
 
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("KidPlayer");        // Find the Player gameObject
		// The root of the tagged player is the parent used while following.
		_MyPlayer=_player.transform.root.gameObject;
            myTransform = transform;

    }
    void Update()
    {
        // While following is on and the player's rigidbody is kinematic, the camera becomes a
        // child of the player's root and scoring starts half a second later.
        if (_player.rigidbody.isKinematic&&followPlayer)
		{
                Invoke("StartScore", 0.5f);
			myTransform.parent=_MyPlayer.transform;
        }
			if(followRocket)
		{
			// Only the height changes: it stays 7 units above the root's PowerBoosterParent child,
			// keeping x and z.
			myTransform.position = new Vector3(myTransform.position.x,_player.transform.root.FindChild("PowerBoosterParent").position.y+7,myTransform.position.z);
			
		}
        
    }
    void StartScore()
    {
        ScoreManagerScript.startScore = true;
    }
    // Property for the player to swith when jumping
    public bool FollowPlayer
    {
        get
        {
            return followPlayer;
        }

        set
        {
            followPlayer = value;
        }
    }

		public void FollowRocket(GameObject go,bool follow)
		{
			rocket = go;
		followRocket = follow;
		}

}
