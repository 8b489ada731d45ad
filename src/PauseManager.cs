/*
 * Escape freezes time and swaps the hint for the pause menu; Resume undoes that, ReStart reloads
 * the current scene and BackMenu loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour {
	public GameObject PauseMenu;
	public GameObject Hint;
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			Time.timeScale = 0;
			Hint.SetActive(false);
			PauseMenu.SetActive(true);
		}//if
	}//Update

	public void Resume()
	{
		Time.timeScale = 1;
		PauseMenu.SetActive(false);
		Hint.SetActive(true);
	}//Resume

	public void ReStart()
	{
		// timeScale keeps its value across scene loads, so it is set back to 1 first.
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene ().path);
	}//ReStart

	public void BackMenu()
	{
		SceneManager.LoadScene(0);
	}//BackMenu
}
