/*
 * Fires one pooled bullet from the root's spawn point each time the object comes on screen, aimed
 * by which way the root faces.
 */
using System.Collections;
using UnityEngine;
public class ActiveBullet : MonoBehaviour 
{
	ObstacleSpawnNew obstacleSpawnNewScript;
	Transform rootGo ;

	void Start()
	{
		obstacleSpawnNewScript = GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
		rootGo = transform.root;
	}
	void OnEnable()
	{
		obstacleSpawnNewScript= GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
	}
	void OnBecameVisible()
	{
		StartCoroutine(GetBuletAndFire());
	}
	IEnumerator GetBuletAndFire()
	{
		GameObject bullet = obstacleSpawnNewScript.SelectBullet();

		 bullet.transform.position = rootGo.FindChild("BulletSpwnPoint").position;
			bullet.active =true;
			// A positive root x scale sends the bullet with direction 1, a mirrored negative scale
			// with -1.
			if(rootGo.localScale.x>0)
			{
				bullet.GetComponent<BulletFireScript>().bulletDir =1;
			}
			else
			{
				bullet.GetComponent<BulletFireScript>().bulletDir=-1;
			}
			yield return new WaitForSeconds(0.5f);
	}

	void OnBecameInvisible()
	{
		 // Leaving view ends any fire routine still running.
		 StopAllCoroutines();
	}
}
