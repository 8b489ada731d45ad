/*
 * Shows the shared NowHP on a slider that faces the camera, and when HP runs out moves the object
 * named enemy to a random spot and refills HP.
 */
using UnityEngine;
using UnityEngine.UI;


public class HpBar : MonoBehaviour {
	private Slider HPSlider;
	public static float NowHP;
	private float MaxHP;
	// Use this for initialization
	void Start () {
		HPSlider = GetComponent<Slider>();
		MaxHP = 10;
		NowHP = MaxHP;
		HPSlider.value = NowHP * 10 / MaxHP;
	}
	void FixedUpdate () {
		transform.rotation = Camera.main.transform.rotation;
		HPSlider.value = NowHP * 10 / MaxHP;
		Debug.Log (NowHP);
		// With the default damage of 5 from GetShoot, two hits bring HP from 10 to zero.
		if (NowHP <= 0) {
			GameObject.Find("enemy").transform.position = new Vector3(Random.Range(-10,10), 0.5f, Random.Range(-10,10));
			NowHP = MaxHP;
			Debug.Log(NowHP);
		}//if
	}//FixedUpdate
}
