/*
 * Publishes Time.time in a static field, refreshed every LateUpdate.
 */
using UnityEngine;

public class timeSinceStart : MonoBehaviour {
	public static float SinceTime;
	void LateUpdate () {
		SinceTime=Time.time;
	}
}
