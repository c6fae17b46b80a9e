/*
 * Moves two pairs of left and right walls in turn: each CreateWall call places the pair that is
 * not current at the spawn points on the current pair, then makes it current. Start must cache
 * those spawn points before CreateWall runs. ObstaclePosition then gives the SpawnPoint child of
 * the pair just moved.
 */
using UnityEngine;

public class CreateScript : MonoBehaviour {
	public GameObject _wallLeft;
	public GameObject _wallRight;
	public GameObject _newwallLeft;
	public GameObject _newwallRight;
	private Transform _wallLeftSpawnPoint;
	private Transform _wallRightSpawnPoint;
	private Transform _newWallLeftSpawnPoint;
	private Transform _newWallRightSpawnPoint;
	private Transform obstaclePosLeft;
	/// <summary>
	/// Only "OldWall" and "NewWall" are handled; any other value makes CreateWall do nothing.
	/// </summary>
	string currentWall = "OldWall";
	void  Start ()
	{
		_wallLeftSpawnPoint = _wallLeft.transform.FindChild("WallSpawnPoint").transform;
		_wallRightSpawnPoint = _wallRight.transform.FindChild("RightWallSpawnPoint").transform;
		_newWallLeftSpawnPoint = _newwallLeft.transform.FindChild("WallSpawnPoint").transform;
		_newWallRightSpawnPoint = _newwallRight.transform.FindChild("RightWallSpawnPoint").transform;

	}
	public void  CreateWall ()
	{


		if (currentWall == "OldWall") {

			_newwallLeft.transform.position = _wallLeftSpawnPoint.position;
			_newwallRight.transform.position = _wallRightSpawnPoint.position;
			currentWall = "NewWall";
			obstaclePosLeft = _newwallLeft.transform.FindChild("SpawnPoint");
				
		} else if (currentWall == "NewWall") {

			_wallLeft.transform.position = _newWallLeftSpawnPoint.position;
			_wallRight.transform.position = _newWallRightSpawnPoint.position;
			currentWall = "OldWall";
			obstaclePosLeft = _wallLeft.transform.FindChild("SpawnPoint");

		}

	}
	string  CurrentWall {
		get { return currentWall;}
	}
	/// <summary>
	/// Null until the first CreateWall call.
	/// </summary>
	public Transform  ObstaclePosition {
		get { return obstaclePosLeft;}
	}
}
