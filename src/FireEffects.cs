/*
 * Spawns a fire effect on each shot input while unpaused and destroys it one second later.
 */
using UnityEngine;

public class FireEffects : MonoBehaviour {
	public GameObject FirePrefab;

	void Update () {
		if (Time.timeScale > 0 && (Input.GetMouseButtonDown (0)||Input.GetKeyDown(KeyCode.Space))) {
			Destroy(Instantiate (FirePrefab, transform.position, transform.rotation),1);
		}//if
	}//Update
}
