/*
 * Picks a random candy color from 0 to 9 each time it is enabled.
 */
using UnityEngine;

public class CandyPattrenScript : MonoBehaviour 
{
	int candyColor ;

	void OnEnable()
	{
		candyColor = UnityEngine.Random.Range(0,10);
	}

	public int CandyColor{
		get{
			return candyColor;
		}
		set{
			candyColor =value;
		}
	}
}
