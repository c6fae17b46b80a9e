/*
 * Keeps one daily challenge string in PlayerPrefs, replacing it with a random entry of
 * dailyChalangeText on the first wake of a new calendar day, and exposes its characters in
 * checkArray. DailyText waits in delay-long steps until the completion flag is set. DiamondPlaceAI
 * places the diamond at the camera's TextPos point now and then, using the chance properties of
 * MainScript.
 */
using UnityEngine;
using System.Collections;

public class ManageDailyMissions : MonoBehaviour {
    Transform spawnPoint;
    public string[] dailyChalangeText;
    public char[] checkArray;
    public string DailyStrObtain;
	public Transform myPlayerPos;
	float textZPos;
    public GameObject diamond;
    MainScript mainScriptReff;
    void Awake()
    {
        System.DateTime todaysTime = System.DateTime.Now;
        string str = todaysTime.Date.ToString();
        // A new day stores a new challenge and resets the index and completion flag to 0.
        if (PlayerPrefs.GetString("date") != str)
        {
            DailyStrObtain = dailyChalangeText[Random.Range(0, dailyChalangeText.Length)];
            PlayerPrefs.SetString("ChalangeString", DailyStrObtain);
            PlayerPrefs.SetInt("DailyIndexVal", 0);
            PlayerPrefs.SetInt("DailyChallangeComplete", 0);
            PlayerPrefs.SetString("date", str);
        }
      spawnPoint = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("TextPos").transform;
      DailyChalangeCharArray(PlayerPrefs.GetString("ChalangeString"));
      mainScriptReff = gameObject.GetComponent<MainScript>();
    }

	void Start()
	{
		textZPos = myPlayerPos.position.z;
		// Keeps the spawn point's x and y but gives it the player's z.
		spawnPoint.position = new Vector3(spawnPoint.position.x,spawnPoint.position.y,textZPos);
	}

    public void DailyChallangeCoroutin(float textDelay)
    {

        if (PlayerPrefs.GetInt("DailyChallangeComplete") == 0)
        {
            StartCoroutine("DailyText", textDelay);

        }
    }

    public void StopDailyChallangeCoroutins()
    {
        Debug.Log("Stop Coroutine");
        StopCoroutine("DailyText");
    }

    public void DiaMondAiCall(int interval)
    {
        StartCoroutine("DiamondPlaceAI", interval);
    }


    /// <summary>
    /// Loops while the challenge is incomplete and ends once DailyChallangeComplete is nonzero.
    /// </summary>
    public IEnumerator DailyText(float delay)
    {
        while (true)
        {
            if (PlayerPrefs.GetInt("DailyChallangeComplete") == 0)
            {
                yield return new WaitForSeconds(delay);
            }
            else
            {
                yield break;
            }
        }
    }

    public void DailyChalangeCharArray(string str)
    {
        checkArray = str.ToCharArray();
    }

    IEnumerator DiamondPlaceAI(float dealyinDiamond)
    {
        while (true)
        {
            yield return new WaitForSeconds(dealyinDiamond);
            // Each interval moves the diamond to the spawn point and activates it only if both
            // rolls are 0, one chance in eight.
            if (mainScriptReff.DiamondActiveProb == 0 && mainScriptReff.DiamondProb == 0)
            {
                Debug.Log("DiamondPlaceAI");
                diamond.transform.position = spawnPoint.position;
                diamond.active = true;
            }
        }
    }
}
