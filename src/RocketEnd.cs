using UnityEngine;

public class RocketEnd : MonoBehaviour {

	GameObject rocket;
	Vector3 rocketPos;
	// Use this for initialization
	void Start () {
		rocket = this.transform.parent.gameObject;
		rocketPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DeactivateRocket()
	{
		this.transform.position = rocketPos;
		rocket.gameObject.SetActiveRecursively(false);
        Debug.Log("Rocket End");
	}
}
