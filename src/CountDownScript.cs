/*
 * Holds the flag the jump and special-power code read: they act only while it is false.
 */
using UnityEngine;

public class CountDownScript : MonoBehaviour
{
	public static bool IsCountdownCompleted;
}
