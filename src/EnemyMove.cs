/*
 * Wanders the enemy between random integer points, with x and z from -10 to 9 at height 0.5, and
 * picks a new point once it reaches the current one.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {
	private Vector3 TargetPosion;
	public float speed = 10;
	// Use this for initialization
	void Start () {
		TargetPosion = new Vector3 (Random.Range(-10,10), 0.5f, Random.Range(-10,10));
	}//Start
	
	void FixedUpdate () {
		// MoveTowards lands exactly on the target once it is within one step, so this test then
		// fails and a new point is picked.
		if (transform.position != TargetPosion) {
			GoTo ();
		} else {
			TargetPosion = new Vector3 (Random.Range(-10,10), 0.5f, Random.Range(-10,10));
		}//if else
	}//FixedUpdate

	void GoTo()
	{
		transform.position = Vector3.MoveTowards (transform.position, TargetPosion, speed * Time.deltaTime);
	}//GoTo
}
