/*
 * Plays one-shot sound effects through this object's audio source, each method using a fixed clip
 * slot.
 */
using UnityEngine;

public class AudiomanagerScript : MonoBehaviour
{
	/// <summary>
	/// Slots map to methods: coin 0, ant hit 1, footstep 2, spider 3, magnet 4, shield 5, death 6,
	/// jumps 8 and 9, rocket 11, power grab 12, snake 13.
	/// </summary>
	public AudioClip[] MyAudioClip = new AudioClip[11];
	
	public void CoinSound()
	{
		audio.PlayOneShot(MyAudioClip[0]);
	}
	public void HitAntSound()
	{
		audio.PlayOneShot(MyAudioClip[1]);
	}
	public void PlayerFootSound()
	{
		audio.PlayOneShot(MyAudioClip[2]);
	}
	public void KillSpederSound()
	{
		audio.PlayOneShot(MyAudioClip[3]);
	}
	public void MagnetPowerSound()
	{
		audio.PlayOneShot(MyAudioClip[4]);
	}
	public void ShildPowerSound()
	{
		audio.PlayOneShot(MyAudioClip[5]);
	}
	public void PlayerDeathSound()
	{
		audio.PlayOneShot(MyAudioClip[6]);
	}
	public void JumpSoundFirst()
	{
		audio.PlayOneShot(MyAudioClip[8]);
	}
	public void JumpSoundSec()
	{
		audio.PlayOneShot(MyAudioClip[9]);
	}
	public void RocketSound()
	{
		audio.PlayOneShot(MyAudioClip[11]);
	}
	public void PowerGrab()
	{
		audio.PlayOneShot(MyAudioClip[12]);
	}
	public void SnakeSound()
	{
		audio.PlayOneShot(MyAudioClip[13]);
	}
}
