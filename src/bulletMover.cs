/*
 * Moves a projectile forward every frame. When it enters a "PlayerHealth" collider, it subtracts
 * powerReduce from the root NinjaController's health, rescales a health bar and spawns blood. At
 * zero health or below, it triggers death and game over.
 */
using UnityEngine;

public class bulletMover : MonoBehaviour {
	
	public float translationSpeedX;
	public float translationSpeedY;
	public float translationSpeedZ;
	public int powerReduce;
	private float totalPlayerHealth;
	public Transform bloodSplater;
	private bool dieOnce=true;
	private bool getTotalHealth=true;

	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {
			// Moves one unit along local forward per frame, so the distance travelled per second
			// follows the frame rate.
			transform.Translate(Vector3.forward);

	}

	void OnTriggerEnter(Collider other) {
				if (other.transform.tag == "PlayerHealth") {
						if (getTotalHealth) {
								getTotalHealth = false;
								totalPlayerHealth = other.transform.root.GetComponent<NinjaController> ().playerHealth;
						}
						other.transform.root.GetComponent<NinjaController> ().playerHealth -= powerReduce;
						// Bar width is health/500 clamped to 0..1. For example, 250 health gives
						// 0.5, and negative health gives 0.
						other.transform.root.GetChild (other.transform.root.childCount - 2).GetChild (0).localScale = new Vector3 (Mathf.Clamp ((other.transform.root.GetComponent<NinjaController> ().playerHealth / 500f), 0, 1), 1, 1);
						Instantiate (bloodSplater, transform.position, transform.rotation);
						// dieOnce limits the death sequence to the first lethal hit from this
						// bullet.
						if ((other.transform.root.GetComponent<NinjaController> ().playerHealth <= 0) && dieOnce) {
								dieOnce = false;
								other.transform.root.GetComponent<NinjaController> ().animator.SetTrigger ("Death");
								other.transform.root.GetChild (other.transform.root.childCount - 1).gameObject.SetActive (false);
								transform.root.GetComponent<SoldierAI> ().StopFire ();
								transform.root.GetChild (2).gameObject.SetActive (false);
								PlayerPrefs.SetString ("gameOver", "lose");
								GameObject.Find ("UIController").GetComponent<UITriger> ().GameOver ();
						}
				}
		}
}
