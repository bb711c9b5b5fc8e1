using UnityEngine;

public class UITriger : MonoBehaviour {
	public int killsInLevel;
	public Transform winDialog;
	public Transform loseDialog;
	/// <summary>
	/// Shows the dialog for the result stored in "gameOver" just before this is called.
	/// </summary>
	public void GameOver () {
		if (PlayerPrefs.GetString ("gameOver") == "win") {
			winDialog.gameObject.SetActive (true);
		} else if (PlayerPrefs.GetString ("gameOver") == "lose") {
			loseDialog.gameObject.SetActive (true);
		}
	}
}
