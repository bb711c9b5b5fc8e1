/*
 * Starts randomly chosen attack animations and plays sword and death sounds for an enemy. While
 * the "Main" scene is loaded, each frame starts an attack if animator layer 2 is in its "Default"
 * state, and a delayed call resets the choice to 0. The sound methods share one AudioSource and
 * set its pitch and volume before each one-shot clip.
 */
using UnityEngine;

public class EnemyNinja : MonoBehaviour {

	public Animator enemyAnime;
	public AudioClip sowrdSwing;
	public AudioClip sowrdSlash;
	public AudioClip deathSound;
	
	public float enemyHealth;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName=="Main")
		{
			StartAttackingEnemy();
		}
	}
	public void StartAttackingEnemy()
	{

		if(enemyAnime.GetCurrentAnimatorStateInfo(2).IsName("Default"))
		{
			enemyAnime.SetLayerWeight(2,1);
			// Integer Random.Range excludes its maximum, so the chosen attack is 1 to 4.
			enemyAnime.SetInteger ("RandomNumb", Random.Range(1, 5));
			Invoke("StopAttacking",0.1f);
		}
	}

	public void StopAttacking()
	{
		enemyAnime.SetInteger ("RandomNumb",0);
	}
	public void PlaySwordSwingSound()
	{
		GetComponent<AudioSource>().pitch = 1.5f;
		GetComponent<AudioSource>().volume = 1f;
		GetComponent<AudioSource>().PlayOneShot(sowrdSwing);
	}
	public void PlaySwordSlashSound()
	{

		GetComponent<AudioSource>().pitch = 1;
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().PlayOneShot(sowrdSlash);

	}

	public void PlayDeathSound()
	{
		
		GetComponent<AudioSource>().pitch = 1;
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().PlayOneShot(deathSound);
		
	}
}
