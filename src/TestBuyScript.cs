/*
 * The OK button adds 25 keys to the stored count, so 5 becomes 30, then hides this panel and
 * reopens the save me panel.
 */
using UnityEngine;

public class TestBuyScript : MonoBehaviour
{

    public GameObject SaveMeHUD;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Okbutton click event after purchase of keys.
    /// </summary>
    void OkButton()
    {
        int keys = PlayerPrefs.GetInt("KeyReamining") + 25;
        PlayerPrefs.SetInt("KeyReamining", keys);
        this.gameObject.SetActive(false);
        SaveMeHUD.SetActive(true);


    }
}
