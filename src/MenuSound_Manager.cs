/*
 * Plays the click sound each time the left mouse button is pressed.
 */
using UnityEngine;
using DG.Tweening;

public class MenuSound_Manager : MonoBehaviour {

	public AudioSource clickButton;
	
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			clickButton.Play();
		}
	}
}
