/*
 * Places power-ups on a timer from a fixed set. Start collects every object tagged "powerups",
 * which finds only active ones, and then deactivates them. From 15 seconds after level load,
 * Update places a random one every 7 to 19 seconds, one unit above the "SwitchPowerUp" marker at
 * the player's z. SetOrientation then makes per-name adjustments.
 */
using UnityEngine;

public class PowerupgenerationScript : MonoBehaviour {

    private GameObject[] _coinPatterns;
    private GameObject target;
    private Transform spawnPoint;
    private Transform decidePoint;
    private float generateTime = 15.0f;
    private float generateInterval;
    private int selectObstacle;
    public GameObject myPlayerGo;
	
	// Use this for initialization
    void Start()
    {
        _coinPatterns = GameObject.FindGameObjectsWithTag("powerups");
        spawnPoint = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("SwitchPowerUp").transform;
        HandleObjects();
    }

    // Update is called once per frame
    void Update()
    {
        // generateTime holds the next due time; it starts at 15 and is moved forward after each
        // placement.
        if (Time.timeSinceLevelLoad > generateTime)
        {
            // Logs the previous pick, because selectObstacle is updated only by the call below.
            Debug.Log("Selected " + selectObstacle);
            // Integer Random.Range excludes 20, so the gap is 7 to 19 seconds.
            generateInterval = Random.Range(7, 20);
            target = SelectObstacle(0, _coinPatterns.Length);
            SetOrientation(target);

            generateTime = Time.timeSinceLevelLoad + generateInterval;
        }
    }

    GameObject SelectObstacle(int minRange, int maxRange)
    {
        selectObstacle = Random.Range(minRange, maxRange);
        return _coinPatterns[selectObstacle];
    }

    void HandleObjects()
    {
        for (int i = 0; i < _coinPatterns.Length; i++)
        {
            _coinPatterns[i].gameObject.SetActiveRecursively(false);
        }
    }

    void SetOrientation(GameObject target)
    {
        int selectSide = Random.Range(0, 2);
         target.transform.position = new Vector3(target.transform.position.x, spawnPoint.position.y + 1, myPlayerGo.transform.position.z);
        target.SetActiveRecursively(true);

        if (target.name.Equals("PowerBooster"))
        {
            // For named items, the world y just set becomes a local y with local x of 1; the
            // magnet goes 3 units higher.
            target.gameObject.transform.localPosition = new Vector3(1f, target.transform.position.y, 0);
        }
        if (target.name.Equals("PowerMagnet"))
        {
            target.gameObject.transform.localPosition = new Vector3(1f, target.transform.position.y+3, 0);
        }
        if (target.name.Equals("PowerMultiplier"))
        {
            target.gameObject.transform.localPosition = new Vector3(1f, target.transform.position.y, 0);
        }
        if (target.name.Equals("Shield_parent"))
        {
            // The side flip is drawn for every target but used only here, putting the shield at
            // world x -2.8 or 3.4 with no rotation.
            if (selectSide == 0)
            {
                target.transform.eulerAngles = new Vector3(0, 0, 0);
                target.transform.position = new Vector3(-2.8f, target.transform.position.y, 0);
            }
            else if (selectSide == 1)
            {
                target.transform.eulerAngles = new Vector3(0, 0, 0);
                target.transform.position = new Vector3(3.4f, target.transform.position.y, 0);
            }
        }
    }
}
