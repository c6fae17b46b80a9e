/*
 * Each time it is enabled, turns the object once more about the negative z axis by the spawner's
 * rotation-speed value, so the turns add up.
 */
using UnityEngine;

public class RotateMetero : MonoBehaviour 
{
	ObstacleSpawnNew obstacleSpawnNewScript;
	public float getAngle;
	void OnEnable()
	{
		obstacleSpawnNewScript= GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
		getAngle = obstacleSpawnNewScript.RotationSpeed;
		transform.RotateAround((Vector3.forward*-1),getAngle );
		
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
