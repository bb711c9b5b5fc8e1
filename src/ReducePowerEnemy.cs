/*
 * Applies an enemy hit to the player: touching a PlayerHealth collider spawns blood, subtracts
 * powerReduce from playerHealth and rescales the player's bar. The first hit that takes health to
 * zero or below plays the death trigger, hides this enemy's last three children and stops its
 * attack. It then ends the game as a loss through PlayerPrefs and UITriger.
 */
using UnityEngine;

public class ReducePowerEnemy : MonoBehaviour
{
	public Transform bloodSplater;
	public int powerReduce;
	bool dieOnce = true;
	bool getTotalHealth = true;
	float totalPlayerHealth;

	void Start ()
	{

	}

	void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag == "PlayerHealth") {

			if (getTotalHealth) {
				getTotalHealth = false;
				totalPlayerHealth = other.transform.root.GetComponent<NinjaController> ().playerHealth;
			}

			Instantiate (bloodSplater, transform.GetChild (0).transform.position, transform.GetChild (0).transform.rotation);
			other.transform.root.GetComponent<NinjaController> ().playerHealth -= powerReduce;

			// Bar width is health over a fixed 500, clamped to 0..1: 250 gives 0.5, and -20 gives
			// 0.
			other.transform.root.GetChild (other.transform.root.childCount - 2).GetChild (0).localScale 
			= new Vector3 (Mathf.Clamp (other.transform.root.GetComponent<NinjaController> ().playerHealth 
				/ 500, 0, 1), 1, 1);
			
			if (other.transform.root.GetComponent<NinjaController> ().playerHealth <= 0 && dieOnce) {
				dieOnce = false;
				other.transform.root.GetComponent<NinjaController> ().animator.SetTrigger ("Death");
				transform.root.GetChild (transform.root.childCount - 1).gameObject.SetActive (false);
				transform.root.GetChild (transform.root.childCount - 2).gameObject.SetActive (false);
				transform.root.GetChild (transform.root.childCount - 3).gameObject.SetActive (false);
				transform.root.GetComponent<EnemyNinja> ().StopAttacking ();
				PlayerPrefs.SetString ("gameOver", "lose");
				GameObject.Find ("UIController").GetComponent<UITriger> ().GameOver ();
			}
	
		} else if (other.transform.tag == "EnemyHealth") {
			// EnemyHealth contacts only spawn blood.
			Instantiate (bloodSplater, transform.GetChild (0).transform.position, transform.GetChild (0).transform.rotation);
		}
	}
}
