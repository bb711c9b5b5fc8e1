/*
 * Resets two saved flags to 0, keeps the screen awake, and loads the "Main" scene after five
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(loadMain());
		PlayerPrefs.SetInt ("LevelCB", 0);
		PlayerPrefs.SetInt ("CBGameOver", 0);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	IEnumerator loadMain(){
		yield return new WaitForSeconds(5.0f);
		Application.LoadLevel("Main");
	}
}
