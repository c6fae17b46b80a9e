/*
 * Returns pooled obstacles to an idle state once they scroll below the camera's "SwitchCamBottom"
 * marker. Each frame it compares its own height with that marker; once below, it bumps snake or
 * branch counters on the player's NinjaJumpScript for two clone names. It then resets position and
 * un-mirrors scale before deactivating. A child named "PatrnObstcle" resets and deactivates its
 * whole root pattern instead, and restores child positions for two ant patterns so they can be
 * reused.
 */
using UnityEngine;

public class ObjectsDeactivateScript : MonoBehaviour
{
	private Transform switchPoint;
	private Vector3 stillPoint;
	private GameObject spider;
	private NinjaJumpScript ninjaJumpScript;
	private Vector3 tempForCrab;
	private GameObject crabClone;
	
	/// <summary>
	/// Update reads both cached references every frame, so the "KidPlayer" tag and
	/// "SwitchCamBottom" object must exist when this starts.
	/// </summary>
	void Start ()
	{
		tempForCrab = new Vector3(-0.075f, 0, 0);
		ninjaJumpScript = GameObject.FindGameObjectWithTag("KidPlayer").GetComponent<NinjaJumpScript>();
		switchPoint = GameObject.Find("SwitchCamBottom").transform;
	}
	
	void Update ()
	{
		if(this.transform.position.y < switchPoint.transform.position.y)
		{
			if(this.gameObject.name.Equals("KakaParent(Clone)"))
			{
				ninjaJumpScript.snakeCount++;
				ninjaJumpScript.SnakeCount = ninjaJumpScript.snakeCount;
			}
			if(this.gameObject.name.Equals("StoneObstacle(Clone)"))
			{
				ninjaJumpScript.branchCount++;
				ninjaJumpScript.BranchCount = ninjaJumpScript.branchCount;
			}
			
			if(this.gameObject.name.Equals("PatrnObstcle"))
			{
				// ObstacleSpawnNew.SetOrientation mirrors an obstacle by making x scale negative;
				// turning it positive again means the next spawn starts unmirrored.
				if(this.transform.root.transform.localScale.x < 0)
				{
					this.transform.root.transform.localScale = new Vector3((this.transform.root.transform.localScale.x) * -1, this.transform.root.transform.localScale.y, this.transform.root.transform.localScale.z);
				}
				this.transform.root.transform.position = Vector3.zero;
				this.transform.root.gameObject.SetActiveRecursively(false);
				if(this.transform.root.gameObject.name.Equals("AntPatrnThree(Clone)"))
				{
					AntPaternThird(this.transform.root.gameObject);
				}
				else if(this.transform.root.gameObject.name.Equals("AntPatrnTwo(Clone)"))
				{
					AntPaternTwo(this.transform.root.gameObject);
				}
			}
			else 
			{
				this.transform.position = Vector3.zero;
				if(this.transform.localScale.x < 0)
				{
					this.transform.localScale = new Vector3((this.transform.localScale.x) * -1, this.transform.localScale.y, this.transform.localScale.z);
				}
				this.gameObject.SetActiveRecursively(false);
			}
		}
	}
	/// <summary>
	/// Puts the children back at local heights 1, 4 and 7, three units apart, so a reused pattern
	/// keeps its spacing.
	/// </summary>
	private void AntPaternThird(GameObject patern)
	{
		patern.transform.FindChild("EnemyAnt1").transform.localPosition = new Vector3(0, 1, 0);
		patern.transform.FindChild("EnemyAnt2").transform.localPosition = new Vector3(0, 4, 0);
		patern.transform.FindChild("PatrnObstcle").transform.localPosition = new Vector3(0, 7, 0);
	}
	private void AntPaternTwo(GameObject patern)
	{
		patern.transform.FindChild("EnemyAnt1").transform.localPosition = Vector3.zero;
		patern.transform.FindChild("PatrnObstcle").transform.localPosition = new Vector3(0, 3, 0);
	}
}
