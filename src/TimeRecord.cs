using UnityEngine;
using UnityEngine.UI;

public class TimeRecord : MonoBehaviour {
	private float timer;
	private Text TimeText;
	// Use this for initialization
	void Start () {
		TimeText = GetComponent<Text> ();
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Uses scaled time, so the timer stops while the game is paused.
		timer += Time.deltaTime;
		TimeText.text = "Time:" + timer.ToString ();
	}
}
