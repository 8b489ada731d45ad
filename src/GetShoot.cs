/*
 * On a bullet hit, adds this object's score to the shared score, takes damage from the shared HP
 * and plays a hurt sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetShoot : MonoBehaviour {
	public int score = 5;
	public int damage = 5;
	private AudioSource GetHurt;
	// Use this for initialization
	void Start () {
		GetHurt = GetComponent<AudioSource>();
	}//Start

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag ("bullet")) {
			ScoreManger.score += score;
			HpBar.NowHP -= damage;
			GetHurt.Play();
		}//if
	}//OnCollisionEnter
}
