/*
 * Toggles the radio's on/off state by rotating its first child to 18 degrees on Y when on and back
 * to zero when off. Any running tween is killed first, so a quick second toggle restarts from the
 * current angle.
 */
using UnityEngine;
using DG.Tweening;

public class RadioBehaviour : MonoBehaviour {

	Transform radioSwitch;
	Tween _tween;
	/// <summary>
	/// Starts true, so the first SwitchRadio call turns the radio off.
	/// </summary>
	bool _bactive = true;
	void Start () {
		radioSwitch = transform.GetChild(0);
	}

	public void SwitchRadio()
	{
		if (_bactive == false)
		{
			_bactive = true;
			On();
		}
		else
		{
			_bactive = false;
			Off();
		}
	}

	void On()
	{
		if (_tween != null)
		{
			_tween.Kill();
		}
		_tween = radioSwitch.DOLocalRotate(new Vector3(0f, 18f, 0f), 0.3f).OnComplete(delegate ()
		{
			_tween = null;
		});
	}


	void Off()
	{
		if (_tween != null)
		{
			_tween.Kill();
		}
		_tween = radioSwitch.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.3f).OnComplete(delegate ()
		{
			_tween = null;
		});

	}
}
