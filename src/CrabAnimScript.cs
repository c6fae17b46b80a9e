/*
 * Speeds up the crab walk clip and slows the death and jump clips at start.
 */
using UnityEngine;

public class CrabAnimScript : MonoBehaviour {
	void Start () {
	animation["Crab_Walk"].speed=1.2f;
	animation["Crab_Death"].speed=0.5f;
	animation["Crab_Jump"].speed=0.3f;
	}
	}
