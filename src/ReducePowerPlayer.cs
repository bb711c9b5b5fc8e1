/*
 * Applies a player hit to the collider it touches, chosen by tag. EnemyHealth lowers an
 * EnemyNinja's health and bar and may kill it, HealthArea only spawns claw and blood effects, and
 * Stab kills a soldier outright. Kills are tallied in the static killCounter, which every instance
 * shares. In the listed levels, each kill compares the tally with UITriger.killsInLevel to end the
 * level as a win.
 */
using UnityEngine;

public class ReducePowerPlayer : MonoBehaviour
{
	/// <summary>
	/// Every instance's Start resets this to 0, so the count starts again whenever an instance
	/// starts.
	/// </summary>
	public static int killCounter = 0;
	public Transform bloodSplater;
	public Transform clawEffect;
	public Transform bloodSplaterBig;
	public int powerReduce;
	float totalEnemyHealth;
	bool getTotalHealth = true;

	void Start ()
	{
		killCounter = 0;
	}


	void OnTriggerEnter (Collider other)
	{

			
		
		if (other.transform.tag == "EnemyHealth") {

			// Read before the damage is subtracted, so a body already at zero is neither cached
			// again as full health nor counted as a second kill.
			bool enemyWasAlive = other.transform.root.GetComponent<EnemyNinja> ().enemyHealth > 0;

			// Each enemy's first-hit health is cached as its full health for the bar ratio; for
			// example 60 of 120 left gives a bar at 0.5.
			if (getTotalHealth && enemyWasAlive) {
				getTotalHealth = false;
				totalEnemyHealth = other.transform.root.GetComponent<EnemyNinja> ().enemyHealth;
			}

			Instantiate (bloodSplater, transform.GetChild (0).transform.position, transform.GetChild (0).transform.rotation);
			other.transform.root.GetComponent<EnemyNinja> ().enemyHealth -= powerReduce;
			other.transform.root.GetChild (other.transform.root.childCount - 4).GetChild (0).localScale 
			= new Vector3 (Mathf.Clamp (other.transform.root.GetComponent<EnemyNinja> ().enemyHealth 
				/ totalEnemyHealth, 0, 1), 1, 1);
			
			if (other.transform.root.GetComponent<EnemyNinja> ().enemyHealth <= 0 && enemyWasAlive) {
				
				other.transform.root.GetComponent<EnemyNinja> ().enemyAnime.SetBool ("Death", true);
				// Re-arms the cache so the next enemy hit records its own full health.
				getTotalHealth = true;

				// Hides the enemy's last four children, including the bar parent at childCount -
				// 4. It also returns the player's child 1, its child at childCount - 2 and the
				// attack button to their idle state.
				other.transform.root.GetChild (other.transform.root.childCount - 1).gameObject.SetActive (false);
				other.transform.root.GetChild (other.transform.root.childCount - 2).gameObject.SetActive (false);
				other.transform.root.GetChild (other.transform.root.childCount - 3).gameObject.SetActive (false);
				other.transform.root.GetChild (other.transform.root.childCount - 4).gameObject.SetActive (false);

				transform.root.GetChild (1).localPosition = new Vector3 (0, 2.4f, -3.38f);
				transform.root.GetChild (1).localEulerAngles = new Vector3 (13, 0, 0);
				transform.root.GetChild (transform.root.childCount - 2).gameObject.SetActive (false);
				transform.root.GetComponent<NinjaController> ().attackButton.gameObject.SetActive (false);
				
				Destroy (other.transform.root.gameObject, 5);

				// Ninja kills count toward the win only in these levels, and the win fires only
				// when the counter equals killsInLevel exactly.
				if (Application.loadedLevelName == "Level2" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level10") {
					killCounter++;
					Transform UI = GameObject.Find ("UIController").transform;
					if (UI.GetComponent<UITriger> ().killsInLevel == killCounter) {
						PlayerPrefs.SetString ("gameOver", "win");
						UI.GetComponent<UITriger> ().GameOver ();
					}
				}

			}

		} else if (other.transform.tag == "HealthArea") {
			Instantiate (clawEffect, transform.GetChild (0).transform.position, transform.GetChild (0).transform.rotation);
			Instantiate (bloodSplater, transform.GetChild (0).transform.position, transform.GetChild (0).transform.rotation);
		} else if (other.transform.tag == "Stab") {

			Instantiate (bloodSplaterBig, transform.GetChild (0).transform.position, transform.GetChild (0).transform.rotation);

			other.transform.root.GetComponent<SoldierAI> ().SoldierDeath ();
			other.transform.root.GetChild (other.transform.root.childCount - 1).gameObject.SetActive (false);
			other.transform.root.GetChild (other.transform.root.childCount - 2).gameObject.SetActive (false);
			other.transform.root.GetChild (other.transform.root.childCount - 3).gameObject.SetActive (false);
			transform.root.GetComponent<NinjaController> ().stabButton.gameObject.SetActive (false);
			// Stab kills count only in these levels, with the same exact-equality win test.
			if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level10") {
				killCounter++;
				Transform UI = GameObject.Find ("UIController").transform;
				if (UI.GetComponent<UITriger> ().killsInLevel == killCounter) {
					PlayerPrefs.SetString ("gameOver", "win");
					UI.GetComponent<UITriger> ().GameOver ();
				}
			}

		}


	}


}
