/*
 * Runs a countdown while the save me panel is open. Each enable shows the stored key counts and
 * restarts a repeating tick that drains the slider, and the game ends when the slider runs out.
 * Disabling the panel cancels the ticks.
 */
using UnityEngine;
/// <summary>
/// Save me script controlls the flow of the save me menu.
/// </summary>
public class SaveMeScript : MonoBehaviour 
{
	/// <summary>
	/// The total keys label to count the candies.
	/// </summary>
	public UILabel TotalKeysLabel;
	public UILabel ButtonFaceKeysLabel;
	/// <summary>
	/// Ninja jump refference to store the reference of NinjaJumpScript.
	/// </summary>
	public NinjaJumpScript NinjaJumpScriptRef;

	public GameObject SaveMeProgressbar;
	
	UISlider progressbarSlider;
	
	float ProgressBarSliderValue;
	// Use this for initialization
	
	void Awake()
	{

		

		
		
	}
	void Start () 
	{
		progressbarSlider =SaveMeProgressbar.GetComponent<UISlider> ();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnEnable()
	{
		ProgressBarSliderValue = 1f; 
		TotalKeysLabel.text=PlayerPrefs.GetInt ("KeyReamining").ToString ();
		ButtonFaceKeysLabel.text=PlayerPrefs.GetInt ("ButtonFaceKeys").ToString ();
		// Ticks every 0.15 seconds and lowers the value by 0.025. Starting from 1 it takes about
		// 41 ticks, roughly six seconds, before the value drops below zero.
		InvokeRepeating ("ProgressBarSliderUpdate", 0f, 0.15f);
	}
	void ProgressBarSliderUpdate() 
	{
		if(ProgressBarSliderValue>=0f)
		{
			progressbarSlider.sliderValue=ProgressBarSliderValue;
			ProgressBarSliderValue-=0.025f;
		}
		else{
			NinjaJumpScriptRef.GameOverMethod ();
		}

	}
	void OnDisable()
	{
		CancelInvoke ();
	}






}
