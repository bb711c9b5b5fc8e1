/*
 * The first OK swaps help dialog 1 for dialog 2, and the second OK hides dialog 2.
 */
using UnityEngine;

public class help : MonoBehaviour {
	public Transform helpDailog1;
	public Transform helpDailog2;
	public void Help1Ok () {
		helpDailog1.gameObject.SetActive (false);
		helpDailog2.gameObject.SetActive (true);
	}
	public void Help2Ok() {
		helpDailog2.gameObject.SetActive (false);
	}
}
