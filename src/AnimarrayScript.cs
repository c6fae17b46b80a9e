/*
 * Holds the ant texture frames for running, happy and hit states, read by the ant animators.
 */
using UnityEngine;

public class AnimarrayScript : MonoBehaviour 
{

	public Texture[] textureAntRun = new Texture[11];
    public Texture[] textureAntHappy = new Texture[7];
	public Texture[] textureAntHit = new Texture[1];
	// Use this for initialization
	void Start ()
	{
	
	}
	

}
