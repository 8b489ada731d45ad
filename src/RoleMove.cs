/*
 * Moves the player with WASD in local space, jumps on the right mouse button while grounded, and
 * sets the walking animation flag. OnFloor is set while touching an object tagged Floor and
 * cleared by a jump, so it gates both jumping and the walk animation.
 */
using UnityEngine;

public class RoleMove : MonoBehaviour {
	private Animator anime;
	private Rigidbody PRB;
	public int Speed = 10;
	public int JumpForce = 5;
	public bool OnFloor;
	private bool walking;

	void Awake()
	{
		PRB = GetComponent<Rigidbody>();
		anime = GetComponent<Animator>();
	}//Awake
	void FixedUpdate () {
		// Distance per physics step; at Speed 10 and a 0.02 s step that is 0.2 units.
		float PosionMove = Time.deltaTime * Speed;
		if (Input.GetKey(KeyCode.A)) {
			transform.Translate(-PosionMove, 0, 0);
		}//if
		if (Input.GetKey(KeyCode.D)) {
			transform.Translate(PosionMove, 0, 0);
		}//if
		if (Input.GetKey(KeyCode.W)) {
			transform.Translate(0, 0, PosionMove);
		}//if
		if (Input.GetKey(KeyCode.S)) {
			transform.Translate(0, 0, -PosionMove);
		}//if
		if (Input.GetKey(KeyCode.Mouse1) && OnFloor) 
		{
			Jump();
		}//if
		Animation();
	}//FixedUpdate

	void Animation()
	{
		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D)) {
			// In the air a held key leaves the flag at its last value.
			if (OnFloor) {
				walking = true;
			}//if
		} else {
			walking = false;
		}//if else
		anime.SetBool("isWalking",walking);
	}//Animation

	void Jump()
	{
		PRB.velocity = new Vector3(0, JumpForce, 0);
		PRB.AddForce(Vector3.up);
		OnFloor = false;
	}//Jump

	void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.CompareTag ("Floor")) {
			OnFloor = true;
		}//if
	}//OnCollisionStay
}
