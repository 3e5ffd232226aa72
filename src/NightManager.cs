/*
 * Runs the night screen between days. StartNight fades a black overlay in, then shows the day
 * number and up to three event descriptions, each followed by the sign of its moral, food and
 * military change, and finally shows the next-day button. NextDay destroys the letters removed
 * during the day, lays out the new day's letters, fades the night screen out, plays the morning
 * sounds and tells GameManager to begin the day. The instance is a singleton kept across scene
 * loads.
 */
using System.Collections.Generic;

using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NightManager : MonoBehaviour
{
    public Image imageNight;
    public static NightManager instance;
    public List<Text> myTextNight;
    public Text actualday;
    public GameObject nextDayButton;

    /// <summary>
    /// A second instance destroys the existing one's GameObject and takes its place, so the newest
    /// copy wins; both branches keep the object across scene loads.
    /// </summary>
    void Awake()
    {

        //Singleton Manager
        if (NightManager.instance != null)
        {
            Destroy(NightManager.instance.gameObject);
            NightManager.instance = this;

            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            NightManager.instance = this;

            DontDestroyOnLoad(this.gameObject);
        }
    }
    /// <summary>
    /// The overlay, the day label and the first three night texts start fully transparent;
    /// myTextNight must hold at least three entries, or the indexing throws.
    /// </summary>
    void Start()
    {
        imageNight.color = new Color(0f, 0f, 0f, 0f);
        actualday.color = new Color(1f, 1f, 1f, 0f);
        for (int number = 0; number < 3; number++)
        {
            myTextNight[number].color = new Color(1f, 1f, 1f, 0f);
        }
        nextDayButton.SetActive(false);
    }

    public void NextDay()
    {
        // CleanLetters runs before SetupLetters, so the previous day's removed letters are
        // destroyed before the new ones are placed.
        LetterManager.instance.CleanLetters();
        LetterManager.instance.SetupLetters();
        EndNight();

        AudioManager.instance.PlayAudioSFX("EndNight");
        AudioManager.instance.PlayNextMorning();

        GameManager.instance.BeginDay();
    }

    public void EndNight()
    {
        nextDayButton.SetActive(false);

        for (int number = 0; number < 3; number++)
        {
            myTextNight[number].DOColor(new Color(1f, 1f, 1f, 0f), 1);
        }
        // The overlay starts fading only after the day label has faded, so the texts disappear
        // over black first.
        actualday.DOColor(new Color(1f, 1f, 1f, 0f), 1).OnComplete(delegate ()
        {
            imageNight.DOColor(new Color(0f, 0f, 0f, 0f), 1f);
        });
    }

    public void StartNight(List<GameEvent> listEvent, int currentDay)
    {
        int loop = 0;

        AudioManager.instance.PlayAudioAmbiance("NightDay");

        // When the game is over, this call shows nothing and does not activate the next-day
        // button.
        if (!GameOverManager.instance.IsGameOver())
        {
            imageNight.DOColor(new Color(0f, 0f, 0f, 1f), 1f).OnComplete(delegate ()
            {
                actualday.text = "JOUR " + currentDay;
                actualday.DOColor(new Color(1f, 1f, 1f, 1f), 1);

                Debug.Log(listEvent.Count);

                // Events with an empty description are skipped without using a slot. loop counts
                // the filled slots and stops at three: with five events and the second one empty,
                // events 0, 2 and 3 fill slots 0, 1 and 2, and event 4 hits the break.
                for (int number = 0; number < listEvent.Count; number++)
                {
                    if (loop > 2)
                    {
                        break;
                    }
                    if (listEvent[number].description != string.Empty)
                    {
                        Debug.Log("EventText");
                        myTextNight[loop].text = listEvent[number].description;

                        // Only the sign of each stat change is shown, never its amount, and a zero
                        // change adds no line.
                        if (listEvent[number].moral != 0)
                        {
                            if (listEvent[number].moral > 0)
                            {
                                myTextNight[loop].text += "    \nMoral +     ";
                            }
                            else
                            {
                                myTextNight[loop].text += "    \nMoral -     ";
                            }
                        }
                        if (listEvent[number].food != 0)
                        {
                            if (listEvent[number].food > 0)
                            {
                                myTextNight[loop].text += "    \nNourriture +     ";
                            }
                            else
                            {
                                myTextNight[loop].text += "    \nNourriture -     ";
                            }
                        }
                        if (listEvent[number].military != 0)
                        {
                            if (listEvent[number].military > 0)
                            {
                                myTextNight[loop].text += "    \nForce militaire +     ";
                            }
                            else
                            {
                                myTextNight[loop].text += "    \nForce militaire -     ";
                            }
                        }
                        myTextNight[loop].DOColor(new Color(1f, 1f, 1f, 1f), 1);
                        loop++;
                    }
                }
                nextDayButton.SetActive(true);
            });
        }
    }
}
