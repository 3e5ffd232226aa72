/*
 * Plays ambiance loops and one-shot effects from name-keyed clip tables, and runs a bombing loop
 * that repeats itself. NextMorning queues ambiance names, and PlayNextMorning plays them all and
 * then empties the queue. A WarDay entry starts the warDay source and the Bombing coroutine. The
 * latest coroutine handle is kept in bombExplo so StopWarDay can cancel it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using DG.Tweening;

public class AudioManager : SerializedMonoBehaviour
{
    public static AudioManager instance = null;

    [Header("LetterAudioSouces")]
    public AudioSource warDay;
    public AudioSource myAmbianceSource;
    public AudioSource mySfxSource;
    public Light myLight;

    public float volumeAmbiance = 0.75f;

    [Header("Particle")]
    public List<ParticleSystem> exploParticle;

    [OdinSerialize]
    public Dictionary<string, AudioClip> ambianceDictionary = new Dictionary<string, AudioClip>();
    public int bombHigh;
    public int bombLow;
    public Dictionary<string, AudioClip> sfxDictionary = new Dictionary<string, AudioClip>();
    List<string> nextM = new List<string>();
    Coroutine bombExplo;

    #region Singleton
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
    #endregion

    public void PlayAudioAmbiance(string nameSound)
    {
        if (nameSound == "NightDay")
        {
            StopWarDay();
        }

        // Fades out over 1 s, then swaps the clip and fades up to volumeAmbiance over 1 s. An
        // unknown name throws KeyNotFoundException only when the fade-out ends.
        myAmbianceSource.DOFade(0, 1)
                        .OnComplete(() => { myAmbianceSource.clip = ambianceDictionary[nameSound];
                                            myAmbianceSource.Play();
                                            myAmbianceSource.DOFade(volumeAmbiance, 1); });
    }

    public void NextMorning(string muSound)
    {
        nextM.Add(muSound);
    }

    public void PlayNextMorning()
    {
        bool rain = false;
        foreach (string s in nextM)
        {
            if (s == "WarDay")
            {
                // A loop already running is stopped first, so only one loop holds the handle.
                StopWarDay();
                PlayWarDay();
                bombExplo = StartCoroutine(Bombing());
            }
            else
            {
                PlayAudioAmbiance(s);
            }
            if (s == "RainyDay") { rain = true; }
        }
        // SunnyDay plays whenever the queue held no RainyDay entry, including when the queue was
        // empty.
        if (!rain)
        {
            PlayAudioAmbiance("SunnyDay");
        }
        nextM.Clear();
    }

    public void PlayWarDay()
    {
        warDay.Play();
    }

    public void StopWarDay()
    {
        warDay.Stop();
        // Only the latest Bombing coroutine is stopped. WaitSound coroutines that have already
        // started keep running, so their effects can still fire up to 10.5 s later.
        if (bombExplo != null)
        {
            StopCoroutine(bombExplo);
        }
    }

    public void PlayAudioSFX(string nameSound)
    {
        mySfxSource.clip = sfxDictionary[nameSound];
        mySfxSource.Play();
        if (nameSound == "Bombarding")
        {
            StartCoroutine(WaitSound());
        }
    }

    IEnumerator WaitSound()
    {
        yield return new WaitForSeconds(10.5f);

        // Three 0.2 s yoyo loops take the light down, up and down again, so it ends at 0. It then
        // fades to 3 over 1 s.
        myLight.DOIntensity(0, 0.2f)
                .SetLoops(3, LoopType.Yoyo)
                .OnComplete(() => { myLight.DOIntensity(3, 1); });

        Camera.main.DOShakePosition(.5f, 0.2f, 30, 90, true);

        foreach (ParticleSystem particle in exploParticle)
        {
            particle.Play();
        }
    }

    IEnumerator Bombing()
    {
        // This is the integer overload, so the upper bound is excluded: bombLow 5 and bombHigh 10
        // give a whole-number delay of 5 to 9 s.
        float randomTime = Random.Range(bombLow, bombHigh);

        yield return new WaitForSeconds(randomTime);

        PlayAudioSFX("Bombarding");

        bombExplo = StartCoroutine(Bombing());
    }
}
