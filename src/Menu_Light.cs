/*
 * Yoyo-fades the light's intensity to zero over 100 loops, then tweens it to 3.
 */
using UnityEngine;
using DG.Tweening;

public class Menu_Light : MonoBehaviour {
	
	void Start () {
		Light myLight = transform.GetComponent<Light>();

		myLight.DOIntensity(0f, 5f).SetLoops(100, LoopType.Yoyo).OnComplete(delegate()
		{
			myLight.DOIntensity(3f, 1f);
		});
	}
}
