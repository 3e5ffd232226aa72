/*
 * Shakes the main camera for half a second when Jump is pressed.
 */
using DG.Tweening;
using UnityEngine;

public class Test : MonoBehaviour
{
    public GameEvent gameEvent;
    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            Camera.main.DOShakePosition(0.5f, 0.2f, 30, 90, true);
        }
    }
}
