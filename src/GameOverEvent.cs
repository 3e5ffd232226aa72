/*
 * Event that skips every modifier and only shows the game-over screen with its description.
 */
using UnityEngine;

[System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/GameOver Evenement")]
public class GameOverEvent : GameEvent
{
    public override void Trigger()
    {
        GameOverManager.instance.GameOver(description);
    }
}
