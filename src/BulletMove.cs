using UnityEngine;

public class BulletMove : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 3);
	}//Start
	
	// Update is called once per frame
	void Update () {
		// Moves along its own local Y axis, so the prefab's Y axis must point forward.
		transform.Translate (0, speed * Time.deltaTime, 0);
	}//Update

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag ("enemy")) {
			Destroy (gameObject);
		}//if
	}//OnCollisionEnter
}
