/*
 * Menu actions: unfreeze time and load scene 1, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartEnd : MonoBehaviour {

	public void Startgame(){
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}//Startgame

	public void Quitgame(){
		Application.Quit();	
	}//Quitgame
}
