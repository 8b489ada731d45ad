/*
 * Fires a bullet from this object's position and rotation, with its sound, on a left click or a
 * Space press.
 */
using UnityEngine;

public class BulletCreate : MonoBehaviour {
	public GameObject BulletPrefab;
	private AudioSource FireVoice;

	// Use this for initialization
	void Start () {
		FireVoice = GetComponent<AudioSource>();
	}//Start
	
	void Update () {
		// A timeScale of zero means the game is paused, so no shots fire then.
		if (Time.timeScale > 0 && (Input.GetMouseButtonDown (0)||Input.GetKeyDown(KeyCode.Space))) {
			Instantiate (BulletPrefab, transform.position, transform.rotation);
			FireVoice.Play();
		}//if
	}//Update
}
