/*
 * Menu button handlers that load scene index 1, swap between the credit and menu canvases, or quit
 * the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_Manager : MonoBehaviour {

	public GameObject canvasCredit;
	public GameObject canvasMenu;
	public void StartGame()
	{
		SceneManager.LoadScene(1, LoadSceneMode.Single);
	}

	public void CreditGame()
	{
		canvasCredit.SetActive(true);
		canvasMenu.SetActive(false);
	}

	public void MenuGame()
	{
		canvasCredit.SetActive(false);
		canvasMenu.SetActive(true);
	}

	public void ExitGame()
	{
		Application.Quit();
	}
}
