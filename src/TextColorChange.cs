/*
 * Rebuilds a rich-text list of controls every frame, coloring each line red while its input is
 * active and white otherwise. Update sets the color fields and then calls ChangeColor, which reads
 * them, so the fields must be set before the text is built.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextColorChange : MonoBehaviour {
	private Text DisplayText;
	private string color_w;
	private string color_a;
	private string color_s;
	private string color_d;
	private string color_jump;
	private string color_shoot;
	// Use this for initialization
	void Awake () {
		DisplayText = GetComponent<Text>();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.W)) {//W
			color_w = "red";
		}else{
			color_w = "white";
		}//if else
		if (Input.GetKey (KeyCode.A)) {
			color_a = "red";
		} else {
			color_a = "white";
		}//if else
		if (Input.GetKey (KeyCode.S)) {
			color_s = "red";
		} else {
			color_s = "white";
		}//if else
		if (Input.GetKey (KeyCode.D)) {
			color_d = "red";
		} else {
			color_d = "white";
		}//if else
		if (Input.GetKey (KeyCode.Mouse1)) {
			color_jump = "red";
		} else {
			color_jump = "white";
		}//if else
		// The Down checks are true for a single frame only, so the shoot line just flashes red on
		// each press.
		if (Input.GetMouseButtonDown (0) || Input.GetKeyDown(KeyCode.Space)) {
			color_shoot = "red";
		} else {
			color_shoot = "white";
		}//if else
		ChangeColor ();

	}//Update

	void ChangeColor()
	{
		// The color tags show as plain text unless the Text component has rich text enabled; the
		// ESC line is always white.
		DisplayText.text = "<color=" + color_w + ">W(前進)</color>\n" +
						   "<color=" + color_a + ">A(左移)</color>\n" +
						   "<color=" + color_s + ">S(後退)</color>\n" +
						   "<color=" + color_d + ">D(右移)</color>\n" +
						   "<color=" + color_jump + ">右鍵(跳躍)</color>\n" +
						   "<color=" + color_shoot + ">左鍵or空白鍵(射擊)</color>\n" +
						   "<color=white>ESC(暫停)</color>" ;
	}//ChangeColor
}
