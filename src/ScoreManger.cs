using UnityEngine;
using UnityEngine.UI;

public class ScoreManger : MonoBehaviour {
	public static int score;
	private Text DisplayScore;
	// Use this for initialization
	void Start () {
		DisplayScore = GetComponent<Text>();
		// The static score resets here, so each scene load starts at zero.
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		DisplayScore.text = "Score:" + score.ToString();
	}
}
