/*
 * Turns this object to face goal each frame, after every Update has run.
 */
using UnityEngine;

public class arrow : MonoBehaviour {

	public Transform goal;

	void Start () 
	{
		
	}


	void LateUpdate ()
	{
		transform.LookAt (goal); 
	}


}
