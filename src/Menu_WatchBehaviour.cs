/*
 * Mutes the parent's AudioSource at start, then after 23 seconds rocks this transform endlessly
 * and fades the audio back to its original volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Menu_WatchBehaviour : MonoBehaviour {

	AudioSource _as;
	float volume;
	void Start () {
		_as = transform.parent.GetComponent<AudioSource>();
		volume = _as.volume;

		_as.volume = 0f;
		StartCoroutine(WaitMusicEndCouroutine());
	}
	
	IEnumerator WaitMusicEndCouroutine()
	{
		yield return new WaitForSeconds(23f);

		transform.DOLocalRotate(new Vector3(0f, 0f, 2.5f), 0.506f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
		_as.DOFade(volume, 1f);
	}
}
