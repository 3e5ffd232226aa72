/*
 * Shows the game-over screen with a message over a background that fades to black. Reloads scene 0
 * when asked to return to the menu.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour
{
    public static GameOverManager instance;

    public Text text;
    public Image background;
    public GameObject gameOverObject;

    private bool _isGameOver;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(instance.gameObject);
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public bool IsGameOver()
    {
        return _isGameOver;
    }

    public void GameOver(string str)
    {
        // Switching the object off and then on makes its components' OnEnable run again, even when
        // it was already active.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        // Nothing in this class resets the flag, including BackToMenu.
        _isGameOver = true;
        text.text = str;
        background.DOColor(new Color(0, 0, 0, 1), 1);
        gameOverObject.SetActive(true);
    }

    public void BackToMenu()
    {
        gameObject.SetActive(false);
        background.color = new Color(0, 0, 0, 0);
        gameOverObject.SetActive(false);
        SceneManager.LoadScene(0, LoadSceneMode.Single);
    }
}
