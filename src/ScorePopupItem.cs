/*
 * A score popup: BringItForward shows the text on its label, then after a short delay the popup rises
 * and removes itself. Popups raised together are staggered by a shared delay that ResetDelay clears.
 */
using UnityEngine;
using System.Collections;

public class ScorePopupItem : MonoBehaviour
{
	static float delay;
	public float riseSpeed = 4f;
	public float lifeTime = 1f;

	public void BringItForward(string text)
	{
		GetComponent<UILabel>().text = text;
		StartCoroutine(Rise(delay));
		delay += 0.2f;
	}

	IEnumerator Rise(float wait)
	{
		yield return new WaitForSeconds(wait);
		float elapsed = 0;
		while(elapsed < lifeTime)
		{
			transform.position += Vector3.up * riseSpeed * Time.deltaTime;
			elapsed += Time.deltaTime;
			yield return null;
		}
		Destroy(gameObject);
	}

	public static void ResetDelay()
	{
		delay = 0;
	}
}
