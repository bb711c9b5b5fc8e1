/*
 * Runs a soldier's animation and sound: StartFiring raises Fire for 0.1 s, and FireBullet spawns a
 * bullet. SoldierDeath plays the death effects, then deactivates the soldier 3.5 s later.
 */
using UnityEngine;
using System.Collections;

public class SoldierAI : MonoBehaviour {

	public Animator soldierAnime;
	public Transform bulletSpawnPoint;
	public Transform bullet;
	public AudioClip bulletSound;
	public AudioClip deathSound;

	public void SoldierDeath()
	{
		soldierAnime.SetTrigger ("Death");
		transform.GetChild (transform.childCount - 1).gameObject.SetActive (false);
		GetComponent<AudioSource> ().PlayOneShot (deathSound);
		StartCoroutine (death ());
	}

	public void StartFiring ()
	{
		soldierAnime.SetBool ("Fire", true);
		Invoke ("StopFire", 0.1f);
	}

	public void StopFire ()
	{
		soldierAnime.SetBool ("Fire", false);
	}

	public void FireBullet ()
	{
		Transform clone = Instantiate(bullet, bulletSpawnPoint.position, bulletSpawnPoint.rotation);
		// As a child of the soldier, the bullet is deactivated along with it.
		clone.parent = transform;
		GetComponent<AudioSource> ().PlayOneShot (bulletSound);
	}

	IEnumerator death()
	{
		yield return new WaitForSeconds(3.5f);
		gameObject.SetActive (false);
	}
}
