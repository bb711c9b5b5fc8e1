using UnityEngine;

public class stickwith : MonoBehaviour {
	private Transform stick;
	// Use this for initialization
	void Start () {
		stick=GameObject.Find ("PlayerSprite").transform;
	}
	
	// LateUpdate is called once per frame
	void LateUpdate () {
		// Copies only x and z so the sprite keeps its own height under the player.
		stick.position = new Vector3 (transform.position.x, stick.position.y, transform.position.z);
		// Lays the sprite flat and turns it half a turn from the player's heading.
		stick.eulerAngles = new Vector3 (-90, transform.eulerAngles.y - 180, 0);
	}
}
