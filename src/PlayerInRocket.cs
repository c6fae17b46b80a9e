using UnityEngine;

public class PlayerInRocket : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        this.gameObject.active = false;
    }
}
