/*
 * Drives the player from cross-platform input and trigger contacts. Update maps the axes to
 * animator parameters and yaw, and OnAnimatorMove moves the body by the animator's Speed value. UI
 * buttons call the public Start methods. Each one sets an animator value and schedules a Stop
 * method 0.1 s later, so the value acts as a pulse. Triggers toggle swimming, start enemy, lion
 * and soldier reactions, show or hide the attack and stab buttons, and move child 1 between a rest
 * pose and a side pose.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class NinjaController : MonoBehaviour
{

	public Animator animator;

	private float moveSpeed;
	private float _VerticalSpeed;
	private float _horizontalSpeed;
	public float rotationSpeed;
	public float forceUp;

	public Button jumpButton;
	/// <summary>
	/// Guards against entering water again while already swimming; it is cleared on leaving a water
	/// trigger.
	/// </summary>
	private bool enterWater;

	public AudioClip sowrdSwing;
	public AudioClip sowrdSlash;
	public AudioClip sowrdAnimalCombo;
	public AudioClip deathSound;

	/// <summary>
	/// Lowered by ReducePowerEnemy, which draws the bar as playerHealth / 500.
	/// </summary>
	public float playerHealth;

	/// <summary>
	/// Attack variant sent as RandomNumb; it cycles 1, 2, 3, 4, then back to 1.
	/// </summary>
	int attackNumb = 1;

	public Button attackButton;
	public Button stabButton;

	public Transform[] soldiers;

	/// <summary>
	/// Lets only one DeathLion coroutine kill a lion; it is cleared on use and restored by TrueLion
	/// 8 s later.
	/// </summary>
	bool callDeathOnceLion = true;

	void Update ()
	{
		_VerticalSpeed = CrossPlatformInputManager.GetAxis ("Vertical");

		// Values past ±0.5 snap to ±1: 0.7 becomes 1, while 0.3 passes unchanged.
		if (_VerticalSpeed > 0.5f) {
			_VerticalSpeed = 1f;
		} else if (_VerticalSpeed < -0.5f) {
			_VerticalSpeed = -1f;
		}

		if (_VerticalSpeed != 0) {
			animator.SetTrigger ("Motion");
		}

		animator.SetFloat ("Run",	_VerticalSpeed);

		_horizontalSpeed = CrossPlatformInputManager.GetAxis ("Horizontal");

		// Turning needs layer 2 in Default, and both branches apply the same yaw; for example
		// rotationSpeed 90, axis -1 and deltaTime 0.02 give -1.8 degrees this frame.
		if (animator.GetCurrentAnimatorStateInfo (2).IsName ("Default")) {
			if (CrossPlatformInputManager.GetAxis ("Horizontal") > 0) {
				transform.eulerAngles += new Vector3 (0, rotationSpeed * Time.deltaTime * _horizontalSpeed, 0);
			} else if (CrossPlatformInputManager.GetAxis ("Horizontal") < 0) {
				transform.eulerAngles += new Vector3 (0, rotationSpeed * Time.deltaTime * _horizontalSpeed, 0);
			}
		}
			
		
		if (_VerticalSpeed == 0) {
			animator.SetBool ("SwimingMove", false);
		} else {
			if (animator.GetBool ("Swiming")) {
				animator.SetBool ("SwimingMove", true);
			} else {
				animator.SetBool ("SwimingMove", false);
			}
		}
	}

	public void StartJumping ()
	{
		// No jump starts while layer 1 or layer 2 is in any state other than Default.
		if (animator.GetCurrentAnimatorStateInfo (1).IsName ("Default")) {
			if (animator.GetCurrentAnimatorStateInfo (2).IsName ("Default")) {

				animator.SetLayerWeight (1, 1);

				// A forward or centred stick gives an upward impulse plus a forward one scaled by
				// the axis. A pulled-back stick gives only a backward impulse, because the
				// negative axis flips transform.forward.
				if (CrossPlatformInputManager.GetAxis ("Vertical") >= 0) {
					animator.SetBool ("jumping", true);
					GetComponent<Rigidbody> ().AddForce (transform.up * forceUp, ForceMode.Impulse);
					GetComponent<Rigidbody> ().AddForce (CrossPlatformInputManager.GetAxis ("Vertical") * transform.forward * forceUp, ForceMode.Impulse);
					Invoke ("Stopjumping", 0.1f);
				} else if (CrossPlatformInputManager.GetAxis ("Vertical") < 0) {
					animator.SetBool ("jumpBack", true);
					GetComponent<Rigidbody> ().AddForce (CrossPlatformInputManager.GetAxis ("Vertical") * transform.forward * forceUp, ForceMode.Impulse);
					Invoke ("StopjumpingBack", 0.1f);
				}
			}
		}
	}

	void Stopjumping ()
	{
		animator.SetBool ("jumping", false);
	}

	void StopjumpingBack ()
	{
		animator.SetBool ("jumpBack", false);
	}

	public void StartAttacking ()
	{
		if (animator.GetCurrentAnimatorStateInfo (2).IsName ("Default")) {
			animator.SetLayerWeight (2, 1);
			// Sends the current variant, then advances it; reaching 5 wraps it to 1.
			animator.SetInteger ("RandomNumb", attackNumb);
			attackNumb++;

			if (attackNumb == 5) {
				attackNumb = 1;
			}

			Invoke ("StopAttacking", 0.1f);
		}

	}

	public void StopAttacking ()
	{
		animator.SetInteger ("RandomNumb", 0);
	}


	/// <summary>
	/// Shows each soldier's child at childCount - 2, so every soldier needs at least two children.
	/// </summary>
	public void activeSoldiersHealth ()
	{
		for (int i = 0; i < soldiers.Length; i++) {
			soldiers [i].GetChild (soldiers [i].childCount - 2).gameObject.SetActive (true);
		}
	}

	public void DeActiveSoldiersHealth ()
	{
		for (int i = 0; i < soldiers.Length; i++) {
			soldiers [i].GetChild (soldiers [i].childCount - 2).gameObject.SetActive (false);
		}
	}

	public void StartStabing ()
	{
		if (animator.GetCurrentAnimatorStateInfo (2).IsName ("Default")) {
			activeSoldiersHealth ();
			// Invoke counts scaled time, so at 0.3 speed ResetTimeScale runs after about 3.3 real
			// seconds and StopStabing after about 0.33.
			Time.timeScale = 0.3f;


			Invoke ("ResetTimeScale", 1f);

			animator.SetLayerWeight (2, 1);
			transform.GetChild (1).localPosition = new Vector3 (3.4f, 2, 0.5f);
			transform.GetChild (1).localEulerAngles = new Vector3 (13, -90, 0);
			animator.SetBool ("Stab", true);

			Invoke ("StopStabing", 0.1f);
		}

	}

	/// <summary>
	/// Undoes StartStabing: time runs at normal speed again, soldier health children are hidden and
	/// child 1 goes back to its rest pose.
	/// </summary>
	public void ResetTimeScale ()
	{
		Time.timeScale = 1f;
		DeActiveSoldiersHealth ();

		transform.GetChild (1).localPosition = new Vector3 (0, 2.4f, -3.38f);
		transform.GetChild (1).localEulerAngles = new Vector3 (13, 0, 0);
	}

	public void StopStabing ()
	{
		animator.SetBool ("Stab", false);
	}

	/// <summary>
	/// Defining this callback leaves root motion to the script: the body moves only by the
	/// animator's Speed float, and not at all while layer 2 is out of Default.
	/// </summary>
	void OnAnimatorMove ()
	{
		if (animator.GetCurrentAnimatorStateInfo (2).IsName ("Default")) {
			moveSpeed = animator.GetFloat ("Speed");
			transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "water" && !enterWater) {
			enterWater = true;
			jumpButton.interactable = false;

			animator.SetBool ("Swiming", true);
			animator.SetBool ("SwimingMove", true);

		} else if (other.transform.tag == "HealthArea" && other.transform.parent.tag == "animal") {

			// An animal's HealthArea plays a 0.1 s attackAnimal pulse and schedules that animal's
			// death.
			animator.SetLayerWeight (2, 1);
			animator.SetBool ("attackAnimal", true);

			Invoke ("StopAttackingAnimal", 0.1f);

			StartCoroutine (DeathLion (other.transform.parent));
		}
	}

	/// <summary>
	/// Waits 5 s, then kills the lion and resets child 1; a coroutine that finishes while the gate
	/// is closed does nothing.
	/// </summary>
	IEnumerator DeathLion (Transform other)
	{

		yield return new WaitForSeconds (5f);

		if (callDeathOnceLion) {
			callDeathOnceLion = false;
			Invoke ("TrueLion", 8f);

			other.GetComponent<Lion> ().StartDeath ();
			transform.GetChild (1).localPosition = new Vector3 (0, 2.4f, -3.38f);
			transform.GetChild (1).localEulerAngles = new Vector3 (13, 0, 0);
		}
	}

	void TrueLion ()
	{
		callDeathOnceLion = true;
	}

	/// <summary>
	/// Runs every physics step during contact, so each branch repeats. OnTriggerExit undoes the
	/// ninjaAttack, AttackArea, SoldierView and SoldierBackStab effects using the same child
	/// indices.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.tag == "ninjaSense") {
			other.transform.parent.LookAt (transform);
		} else if (other.tag == "ninjaAttack") {
			// Child childCount - 2 of the player and child childCount - 4 of the enemy root are
			// the parents of the bars that ReducePowerEnemy and ReducePowerPlayer scale.
			attackButton.gameObject.SetActive (true);
			other.transform.parent.GetComponent<EnemyNinja> ().StartAttackingEnemy ();
			transform.GetChild (1).localPosition = new Vector3 (3.4f, 2, 0.5f);
			transform.GetChild (1).localEulerAngles = new Vector3 (13, -90, 0);
			transform.GetChild (transform.childCount - 2).gameObject.SetActive (true);
			other.transform.root.GetChild (other.transform.root.childCount - 4).gameObject.SetActive (true);
		} else if (other.tag == "senseArea") {
			other.transform.parent.LookAt (transform);
		} else if (other.tag == "AttackArea") {
			transform.GetChild (1).localPosition = new Vector3 (3.4f, 2, 0.5f);
			transform.GetChild (1).localEulerAngles = new Vector3 (13, -90, 0);
			other.transform.parent.GetComponent<Lion> ().StartAttack ();
		} else if (other.tag == "SoldierView") {
			other.transform.parent.LookAt (transform.GetChild (0));
			// Aims a transform, found by a fixed chain of child indices in the soldier's
			// hierarchy, at the first child of the player's child 0; reordering that hierarchy
			// changes the target or throws.
			other.transform.root.GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).LookAt (transform.GetChild (0).GetChild (0));
			// Each call raises Fire again for another 0.1 s, so the soldier keeps firing while the
			// player stays in view.
			other.transform.parent.GetComponent<SoldierAI> ().StartFiring ();
			transform.GetChild (transform.childCount - 2).gameObject.SetActive (true);
		} else if (other.tag == "SoldierBackStab") {
			stabButton.gameObject.SetActive (true);
		}
	}

	public void StopAttackingAnimal ()
	{
		animator.SetBool ("attackAnimal", false);
	}

	public void FalseKinematics ()
	{
		transform.GetComponent<Rigidbody> ().isKinematic = false;
	}

	public void PlayAnimalComboSound ()
	{
		// Pitch is set back to 1 because PlaySwordSwingSound leaves it at 1.5.
		GetComponent<AudioSource> ().pitch = 1;  
		GetComponent<AudioSource> ().volume = 1;  
		GetComponent<AudioSource> ().PlayOneShot (sowrdAnimalCombo);  
		GetComponent<AudioSource> ().pitch = 1;  
		GetComponent<AudioSource> ().volume = 1; 
	}

	public void PlaySwordSwingSound ()
	{
		GetComponent<AudioSource> ().pitch = 1.5f;  
		GetComponent<AudioSource> ().volume = 1;  
		GetComponent<AudioSource> ().PlayOneShot (sowrdSwing);  
	}

	public void PlaySwordSlashSound ()
	{

		GetComponent<AudioSource> ().pitch = 1;  
		GetComponent<AudioSource> ().volume = 1;  
		GetComponent<AudioSource> ().PlayOneShot (sowrdSlash); 
	}

	public void PlayDeathSound ()
	{
		GetComponent<AudioSource> ().pitch = 1;  
		GetComponent<AudioSource> ().volume = 1;  
		GetComponent<AudioSource> ().PlayOneShot (deathSound); 
	}

	void OnTriggerExit (Collider other)
	{
		if (other.tag == "water") {
			enterWater = false;
			jumpButton.interactable = true;

			animator.SetBool ("Swiming", false);
			animator.SetBool ("SwimingMove", false);

		}

		if (other.tag == "ninjaAttack") {
			attackButton.gameObject.SetActive (false);
			transform.GetChild (1).localPosition = new Vector3 (0, 2.4f, -3.38f);
			transform.GetChild (1).localEulerAngles = new Vector3 (13, 0, 0);
			transform.GetChild (transform.childCount - 2).gameObject.SetActive (false);
			other.transform.root.GetChild (other.transform.root.childCount - 4).gameObject.SetActive (false);
		}

		if (other.tag == "AttackArea") {
			other.transform.parent.GetComponent<Lion> ().StopAttack ();
			transform.GetChild (1).localPosition = new Vector3 (0, 2.4f, -3.38f);
			transform.GetChild (1).localEulerAngles = new Vector3 (13, 0, 0);
		}

		if (other.tag == "SoldierView") {
			other.transform.parent.GetComponent<SoldierAI> ().StopFire ();
			transform.GetChild (transform.childCount - 2).gameObject.SetActive (false);
		}

		if (other.tag == "SoldierBackStab") {
			stabButton.gameObject.SetActive (false);
		}
	}
}
