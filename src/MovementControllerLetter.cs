/*
 * Handles desk input for letters. A click on a pile takes its top letter from LetterManager, moves
 * it to the reading spot and blurs the scene through the depth-of-field focal length, and the
 * letter becomes usable once the move ends. While a letter is held, a downward drag throws it, a
 * wide horizontal drag censors it, and a click on it stamps and sends it. Sending or throwing
 * records the letter's event in GameManager, clears the held state and hands the letter to
 * LetterManager for removal. A click on the radio toggles its sound.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.PostProcessing;

using UnityEngine.UI;

/*
Interaction Manager

1 - Clic For Lettter Open
2 - Clic For Send Lettter
3 - Auto Clear Letter and Record Action in GameManager
*/


public class MovementControllerLetter : MonoBehaviour {

    [Header("Camera")]
    public Camera mCamera;
    public PostProcessingProfile ppProfile;

    [Header("ActionLetter")]

    public float timeMovementLetter = 1f; 
    public float distHorizontalBoycotte = 100f;
    public float distVerticalThrow = -100f;

    [Header("Letter")]
    public GameObject Letter;
    public Transform posOpenLetter;
    public Transform posSendLetter;
    public Transform posThrowLetter;
    public GameObject stampPrefab;

    [Header("SoundGame")]
    public List<AudioClip> radioAudio = new List<AudioClip>();
    /// <summary>
    /// Sounds are picked by index, so this list needs at least four clips (0 to 3) and radioAudio
    /// needs two.
    /// </summary>
    public List<AudioClip> LetterAudio = new List<AudioClip>();
    public AudioSource sfxEnviro;

    GameObject myLetter;
    Vector3 posEnterClic;
    Vector3 posExitClic;
    /// <summary>
    /// True only from the end of the open move until a send or throw, so drags and stamps during
    /// the move are ignored.
    /// </summary>
    bool canInteract;

    /// <summary>
    /// The running focal-length tween is killed before a new one starts, so opening and closing
    /// never fight over the setting.
    /// </summary>
    Tween mytween;
    /// <summary>
    /// Starts the scene at focal length 1, the same value PostProcessDesactive returns to.
    /// </summary>
    void Start()
    {
        DepthOfFieldModel.Settings myDOF = ppProfile.depthOfField.settings;
        myDOF.focalLength = 1f;
        ppProfile.depthOfField.settings = myDOF;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0) && myLetter != null && canInteract)
        {
            posEnterClic = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (myLetter != null && canInteract)
            {
                posExitClic = Input.mousePosition;
                
                float posX = Mathf.Abs(posEnterClic.x - posExitClic.x);
                float posY = posEnterClic.y - posExitClic.y;


                // Screen y grows upward, so this catches a downward drag longer than
                // -distVerticalThrow pixels. For example, a press at y 400 and a release at y 250
                // give -posY = -150, which is below -100, so the letter is thrown. Otherwise a
                // horizontal spread above distHorizontalBoycotte censors it.
                if(-posY < distVerticalThrow)
                {
                    ThrowLetter(myLetter);
                }
                else
                {
                    if (posX > distHorizontalBoycotte && myLetter != null)
                    {
                        CensorLetter(myLetter);
                    }
                }
            }
           
        }

        // This press handling runs after the release check in the same frame, and its first branch
        // only runs when no letter is held.
        if (Input.GetMouseButtonDown(0))
        {
            if (myLetter == null)
            {
                RaycastHit hit;
                Ray ray = mCamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log(hit.transform.name);

                    if (hit.transform.tag == "Radio")
                    {
                        AudioSource _as = hit.transform.GetComponent<AudioSource>();

                        hit.transform.GetComponent<RadioBehaviour>().SwitchRadio();

                        // The volume is read before the fade starts: a silent radio fades up to
                        // 0.4, and any audible one fades to zero.
                        if(_as.volume == 0f)
                        {
                            sfxEnviro.clip = radioAudio[0];
                            sfxEnviro.Play();
                            _as.DOFade(0.4f, 0.5f);
                        }
                        else
                        {
                            sfxEnviro.clip = radioAudio[1];
                            sfxEnviro.Play();
                            _as.DOFade(0f, 0.2f);
                        }
                       
                    }
                    // The pile sound plays even when the pile is empty; a null letter leaves
                    // myLetter unset, so nothing moves.
                    if (hit.transform.tag == "LettersIncoming")
                    {
                        sfxEnviro.clip = LetterAudio[1];
                        sfxEnviro.Play();
                        Letter_go getLetter = LetterManager.instance.GetLetterIncoming ();

                        if (getLetter != null) {

                            myLetter = getLetter.gameObject;
                           
                        }
                    }
                    else if(hit.transform.tag == "LettersOutcoming")
                    {
                        sfxEnviro.clip = LetterAudio[1];
                        sfxEnviro.Play();
                        Letter_go getLetter = LetterManager.instance.GetLetterOutcoming ();

                        if (getLetter != null) {

                            myLetter = getLetter.gameObject;
                        }
                    }

                    // InteractLetter runs only when the move completes, so canInteract stays false
                    // while the letter travels.
                    if (myLetter != null)
                    {
                        myLetter.transform.DOMove(posOpenLetter.position, timeMovementLetter).OnComplete(delegate ()
                        {
                            InteractLetter();
                        });
                        myLetter.transform.DORotate(posOpenLetter.eulerAngles, timeMovementLetter);
                        PostProcessActive();
                    }
                }
            }

            else if (myLetter != null && canInteract)
            {
                RaycastHit hit;
                Ray ray = mCamera.ScreenPointToRay(Input.mousePosition);
                // Stamping needs the ray to hit an object tagged Letter, which requires the
                // BoxCollider enabled by InteractLetter.
                if (Physics.Raycast(ray, out hit) && hit.transform.tag == "Letter")
                {
                    sfxEnviro.clip = LetterAudio[0];
                    sfxEnviro.Play();

                    GameObject _stamp = Instantiate(stampPrefab, hit.point, hit.transform.rotation);

                    // Parenting makes the stamp travel with the letter; its local Z angle is
                    // jittered by up to 20 degrees either way.
                    _stamp.transform.parent = myLetter.transform;                   
                    _stamp.transform.localRotation = Quaternion.Euler(new Vector3(0f, -180f, _stamp.transform.localRotation.eulerAngles.z + Random.Range(-20f, 20f)));
                    

                    SendLetter(myLetter);
                }
            }
        }
    }

    /// <summary>
    /// The settings are tweened on a local copy and written back on every update, because the copy
    /// alone does not change the profile.
    /// </summary>
    void PostProcessActive()
    {
        DepthOfFieldModel.Settings myDOF = ppProfile.depthOfField.settings;

        if(mytween != null)
        {
            mytween.Kill();
        }
        // Focal length goes to 183 over one second to blur the scene while a letter is read;
        // completion clears mytween.
        mytween = DOTween.To(() => myDOF.focalLength, x => myDOF.focalLength = x, 183, 1f).OnUpdate(delegate ()
        {
            ppProfile.depthOfField.settings = myDOF;
        }).OnComplete(delegate ()
        {
            mytween = null;
        }); ;
    }

    void PostProcessDesactive()
    {
        DepthOfFieldModel.Settings myDOF = ppProfile.depthOfField.settings;

        if (mytween != null)
        {
            mytween.Kill();
        }
        // Mirrors PostProcessActive but returns the focal length to 1.
        mytween = DOTween.To(() => myDOF.focalLength, x => myDOF.focalLength = x, 1, 1f).OnUpdate(delegate ()
        {
            ppProfile.depthOfField.settings = myDOF;
        }).OnComplete(delegate ()
        {
            mytween = null;
        }); ;
    }

    void InteractLetter()
    {
        canInteract = true;
        myLetter.GetComponent<BoxCollider>().enabled = true;
    }


    public void SendLetter (GameObject letterSent) {
        sfxEnviro.clip = LetterAudio[2];
        sfxEnviro.Play();
        // Moving to its own position is a half-second pause before the letter flies to the send
        // spot.
        letterSent.transform.DOMove(letterSent.transform.position, 0.5f).OnComplete(delegate ()
        {
            letterSent.transform.DOMove(posSendLetter.position, timeMovementLetter);
            letterSent.transform.DORotate(posSendLetter.eulerAngles, timeMovementLetter);
        }); ;
        
        // The held state is cleared at once rather than after the animation, so another letter can
        // be taken while this one still moves.
        myLetter = null;
        canInteract = false;

        PostProcessDesactive();

        Letter_go myScriptLetter = letterSent.GetComponent<Letter_go>();
        // The event recorded depends on whether a horizontal drag censored the letter earlier.
        if (myScriptLetter.IsCensored())
        {
            GameManager.instance.AddEvent(myScriptLetter.censored);
        }
        else
        {
            GameManager.instance.AddEvent(myScriptLetter.distributed);
        }
        // RemoveLetter can end the day once both piles are empty, so it runs after the event is
        // recorded.
        LetterManager.instance.RemoveLetter(myScriptLetter);
    }

	public void ThrowLetter (GameObject letterThrown) {
        sfxEnviro.clip = LetterAudio[3];
        sfxEnviro.Play();

        letterThrown.transform.DOMove(posThrowLetter.position, timeMovementLetter);
		letterThrown.transform.DORotate(posThrowLetter.eulerAngles, timeMovementLetter);

        myLetter = null;
        canInteract = false;

        PostProcessDesactive();

        Letter_go myScriptLetter = letterThrown.GetComponent<Letter_go>();
        // A thrown letter records its destroyed event whether or not it was censored.
        GameManager.instance.AddEvent(myScriptLetter.destroyed);

        LetterManager.instance.RemoveLetter(myScriptLetter);
    }

	/// <summary>
	/// Only marks the letter: it stays held and can still be stamped or thrown, and each further
	/// wide drag calls Censor again.
	/// </summary>
	public void CensorLetter (GameObject letterCensored) {
        sfxEnviro.clip = LetterAudio[0];
        sfxEnviro.Play();

        Letter_go myScriptLetter = letterCensored.GetComponent<Letter_go>();

		myScriptLetter.Censor ();
	}
}
