/*
 * Data asset for an event. Its Trigger adds the four modifiers to the GameManager resources,
 * queues its letters as extra mail and queues its sound for the next morning.
 */
using UnityEngine;

[System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/Evenement")]
public class GameEvent : ScriptableObject
{
    public int remainingTime;
    public string description;
    [Header("Modificateurs")]
    public int moral;
    public int food;
    public int military;
    public int commandment;
    public Mail letters;

    public string audioClip;

    public virtual void Trigger()
    {
        if (GameManager.instance != null)
        {
            // These go through the GameManager setters, so each total is capped at 100 and may run
            // the critical-event check.
            GameManager.instance.moral += moral;
            GameManager.instance.food += food;
            GameManager.instance.military += military;
            GameManager.instance.commandment += commandment;

            foreach (var l in letters.incoming)
            {
                GameManager.instance.AddMail(l);
            }

            foreach (var l in letters.outcoming)
            {
                GameManager.instance.AddMail(l);
            }
            if (audioClip != string.Empty)
            {
                AudioManager.instance.NextMorning(audioClip);
            }
        }
    }
}
