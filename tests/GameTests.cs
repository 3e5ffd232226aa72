// One test a job of the game, driven through the example's scenes and commands, then the rules the
// jobs rest on.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts by loading a scene through Host.Start, either directly or through PlayDayZero.
/// Every test also reads singletons such as GameManager.instance, NightManager.instance and
/// AudioManager.instance. Because of this shared state, parallel runs are turned off for the
/// assembly.
/// </summary>
public class GameTests
{
    /// <summary>
    /// This is a property rather than a cached field, so each read returns whatever
    /// GameManager.instance is after the latest Host.Start.
    /// </summary>
    static GameManager Game
    {
        get { return GameManager.instance; }
    }

    /// <summary>
    /// The tests use this value to tell whether a letter is open: it reads 183 while a letter is
    /// held up and 1 once nothing is open.
    /// </summary>
    static float Focal
    {
        get { return Scenes.profile.depthOfField.settings.focalLength; }
    }

    static void Play(params string[] commands)
    {
        // A command that returns false fails the test at that command. Job01 expects "button exit"
        // to return false, so it calls Host.Run directly instead of going through Play.
        foreach (string command in commands) Assert.True(Host.Run(command));
    }

    static T Get<T>(string name)
    {
        // If no object has that name, Find gives null and the GetComponent call throws, so a
        // missing object fails the test here.
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The queued-event test shows how remainingTime counts EndDay calls: with a value of 2, the
    /// event's +20 military is still absent after the first EndDay (military stays 50) and is
    /// applied at the second (military becomes 70).
    /// </summary>
    static GameEvent Event(string description, int remainingTime, int military)
    {
        GameEvent e = ScriptableObject.CreateInstance<GameEvent>();
        e.description = description;
        e.remainingTime = remainingTime;
        e.military = military;
        return e;
    }

    /// <summary>Day 0: stamp the mother's letter, throw the convoy telegram, stamp the outgoing letter.</summary>
    static void PlayDayZero()
    {
        // Each wait of 1.1 after a pile click gives the letter time to reach its open position,
        // which Job04 checks at that delay. The closing wait of 3 lets the night screen appear.
        Host.Start(1);
        Play("click 160 180", "wait 1.1", "click 400 330", "wait 1", "click 160 180", "wait 1.1", "drag 250 400 250 250",
            "wait 1", "click 640 180", "wait 1.1", "click 400 330", "wait 3");
    }

    [Fact]
    public void Job01_MenuButtonsSwitchCanvasesStartTheDeskAndExit()
    {
        Host.Start(0);
        Play("button credits");
        Assert.NotNull(GameObject.Find("CanvasCredit"));
        Assert.Null(GameObject.Find("CanvasMenu"));
        Play("button back");
        Assert.NotNull(GameObject.Find("CanvasMenu"));
        Assert.Null(GameObject.Find("CanvasCredit"));
        Play("button start");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Host.Start(0);
        // Exiting is expected to make Host.Run report false.
        Assert.False(Host.Run("button exit"));
    }

    [Fact]
    public void Job02_MenuLightMusicWatchAndClickSound()
    {
        Host.Start(0);
        AudioSource music = Get<AudioSource>("Music");
        Play("click 100 100");
        Assert.True(Get<AudioSource>("MenuSound").isPlaying);
        // Assert.Equal with an integer precision compares after rounding to that many decimals, so
        // the check on the next line accepts any intensity that rounds to 0.0.
        Assert.Equal(0f, music.volume);
        Play("wait 5");
        Assert.Equal(0f, Get<Light>("Light").intensity, 1);
        Play("wait 18.3");
        // After 23.3 s of waiting, the menu watch is expected to have turned between 0.5 and 2.5
        // degrees. One second later, the music has risen from 0 to 0.3.
        Assert.InRange(GameObject.Find("Watch").transform.localRotation.eulerAngles.z, 0.5f, 2.5f);
        Play("wait 1");
        Assert.Equal(0.3f, music.volume, 2);
    }

    [Fact]
    public void Job03_DayZeroLettersAreStackedByTypeWithTheirTexturesAndTheWatchTurns()
    {
        Host.Start(1);
        Assert.Equal(0.5f, Game.barManager.moralBar.size);
        Letter_go mother = Get<Letter_go>("Classic1");
        // Positions are compared as strings, so two vectors match when their formatted components
        // match, even if the floats differ slightly.
        Assert.Equal(new Vector3(-4f, -1.98f, 0f).ToString(), mother.transform.position.ToString());
        Assert.Equal("lettre_mere", mother.GetComponent<Renderer>().materials[1].GetTexture("_MainTex").name);
        Assert.Equal("censure_mere", mother.GetComponent<Renderer>().materials[1].GetTexture("_CensorTex").name);
        Assert.Equal(-4f, GameObject.Find("Transcript1").transform.position.x);
        Assert.Equal(4f, GameObject.Find("Classic2").transform.position.x);
        // After 30 s the hand is expected at 180 degrees, compared to the nearest whole degree,
        // which is 6 degrees a second. Job10 expects 10 to 20 degrees 2.2 s into the next day, and
        // 2.2 × 6 = 13.2 fits that range.
        Play("wait 30");
        Assert.Equal(180f, Game.watchTic.transform.localRotation.eulerAngles.z, 0);
    }

    [Fact]
    public void Job04_AClickOnAPileOpensItsTopLetter()
    {
        Host.Start(1);
        // The incoming pile's top letter on day zero is Classic1, as
        // PilesGiveTheFirstLetterOnTopThenNothingWhenEmpty shows.
        Play("click 160 180");
        Assert.Equal("Pick", Camera.main.GetComponent<MovementControllerLetter>().sfxEnviro.clip.name);
        Play("wait 1.1");
        GameObject letter = GameObject.Find("Classic1");
        Assert.Equal(new Vector3(0f, 0.5f, -1f).ToString(), letter.transform.position.ToString());
        Assert.True(letter.GetComponent<BoxCollider>().enabled);
        Assert.Equal(183f, Focal);
    }

    [Fact]
    public void Job05_StampingSendsTheLetterAndQueuesItsDistributedEvent()
    {
        Host.Start(1);
        Play("click 160 180", "wait 1.1", "click 400 330");
        GameObject letter = GameObject.Find("Classic1");
        // Stamping parents the stamp to the open letter, so the stamp travels with the letter as
        // it is sent.
        Assert.Same(letter.transform, GameObject.Find("Stamp").transform.parent);
        Play("wait 1.6");
        Assert.Equal(new Vector3(-4.5f, 3.5f, 0f).ToString(), letter.transform.position.ToString());
        Assert.Equal(1f, Focal);
        // Sending the mother's letter uncensored is expected to show the moral-down indicator and
        // leave the moral-up indicator hidden. Job06 shows the opposite result once the letter is
        // censored.
        Assert.True(Game.barManager.moralDown.color.a > 0.5f);
        Assert.Equal(0f, Game.barManager.moralUp.color.a);
    }

    [Fact]
    public void Job06_ASidewaysDragCensorsOnlyALetterWithACensorshipTexture()
    {
        Host.Start(1);
        Play("click 160 180", "wait 1.1", "drag 250 400 550 400", "wait 1.1");
        Letter_go mother = Get<Letter_go>("Classic1");
        Assert.True(mother.IsCensored());
        Assert.Equal(1f, mother.GetComponent<Renderer>().materials[1].GetFloat("_Gradient"));
        // This opens the next incoming letter, Transcript1, which has no censorship texture. The
        // same drag therefore leaves it uncensored and leaves _Gradient at 0.
        Play("click 400 330", "wait 0.1");
        Assert.True(Game.barManager.moralUp.color.a > 0f);
        Play("click 160 180", "wait 1.1", "drag 250 400 550 400", "wait 1.1");
        Letter_go convoy = Get<Letter_go>("Transcript1");
        Assert.False(convoy.IsCensored());
        Assert.Equal(0f, convoy.GetComponent<Renderer>().materials[1].GetFloat("_Gradient"));
    }

    [Fact]
    public void Job07_ADownwardDragThrowsTheLetterAway()
    {
        Host.Start(1);
        Play("click 160 180", "wait 1.1", "drag 250 400 250 250");
        Assert.Equal("Throw", Camera.main.GetComponent<MovementControllerLetter>().sfxEnviro.clip.name);
        Play("wait 1.1");
        // A thrown letter ends below the desk at y = -7, compared with y = 0.5 while it is open.
        Assert.Equal(-7f, GameObject.Find("Classic1").transform.position.y);
        Assert.True(Game.barManager.moralDown.color.a > 0.5f);
    }

    [Fact]
    public void Job08_TheRadioSwitchesOffAndOn()
    {
        Host.Start(1);
        AudioSource radio = Get<AudioSource>("Radio");
        AudioSource sfx = Camera.main.GetComponent<MovementControllerLetter>().sfxEnviro;
        Play("click 670 480", "wait 0.5");
        Assert.Equal("RadioOff", sfx.clip.name);
        Assert.Equal(0f, radio.volume);
        // The switch turns to 18 degrees when the radio is on and back to 0 when it is off. The
        // radio volume goes to 0 and back to 0.4 at the same time.
        Assert.Equal(0f, GameObject.Find("Switch").transform.localRotation.eulerAngles.y, 2);
        Play("click 670 480", "wait 0.5");
        Assert.Equal("RadioOn", sfx.clip.name);
        Assert.Equal(0.4f, radio.volume, 3);
        Assert.Equal(18f, GameObject.Find("Switch").transform.localRotation.eulerAngles.y, 2);
    }

    [Fact]
    public void Job09_TheLastLetterEndsTheDayAndTheNightShowsItsEvents()
    {
        PlayDayZero();
        // Moral starts at 50 (half of the moral bar in Job03, and 50 again after a new game in
        // Job12), so day zero ends 15 lower.
        Assert.Equal(new[] { 35, 40, 40 }, new[] { Game.moral, Game.food, Game.military });
        Assert.Equal("JOUR 2", NightManager.instance.actualday.text);
        List<string> texts = NightManager.instance.myTextNight.ConvertAll(t => t.text);
        // The night text is compared exactly, including the padding spaces before each line break.
        Assert.Equal("Hiver rigoureux : le froid gagne les tranchées.    \nMoral -         \nNourriture -     ", texts[0]);
        Assert.StartsWith("Un soldat apprend", texts[1]);
        Assert.EndsWith("\nForce militaire -     ", texts[2]);
        Assert.True(NightManager.instance.nextDayButton.activeSelf);
        // Once the night has begun, the watch hand stops: its angle one second later is unchanged.
        float watch = Game.watchTic.transform.localRotation.eulerAngles.z;
        Play("wait 1");
        Assert.Equal(watch, Game.watchTic.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void Job10_NextDayStacksNewLettersLiftsTheNightAndPlaysTheMorning()
    {
        PlayDayZero();
        Play("button nextday", "wait 2.2");
        // The next day removes the previous day's letter objects and places the new incoming
        // letter at the pile's x of -4.
        Assert.Null(GameObject.Find("Classic1"));
        Assert.Equal(-4f, GameObject.Find("Classic3").transform.position.x);
        Assert.Equal(0f, NightManager.instance.imageNight.color.a);
        // The day-zero play leads to a rainy morning. TheMorningIsSunnyUnlessRainWasQueued shows
        // that rain only comes when it was queued.
        Assert.Equal("RainyDay", AudioManager.instance.myAmbianceSource.clip.name);
        Assert.Equal("EndNight", AudioManager.instance.mySfxSource.clip.name);
        Assert.InRange(Game.watchTic.transform.localRotation.eulerAngles.z, 10f, 20f);
    }

    [Fact]
    public void Job11_AFirstDropUnderTheLowLimitQueuesAPositiveEvent()
    {
        Host.Start(1);
        Game.moral = 10;
        Game.EndDay();
        // Worked value: dropping to 10 queues a positive event worth +20, and the end of the day
        // takes 5, giving 10 + 20 - 5 = 25.
        Assert.Equal(10 + 20 - 5, Game.moral);
    }

    [Fact]
    public void Job12_GameOverShowsItsScreenWithoutNightAndGoesBackToANewGame()
    {
        Host.Start(1);
        Game.moral = 0;
        Game.EndDay();
        Play("wait 1.1");
        Assert.Equal("Le moral s'est effondré : les soldats se mutinent.", Get<Text>("GameOverText").text);
        Assert.Equal(1f, Get<Image>("Background").color.a, 2);
        // No night is shown on a game over: the night image stays fully transparent while the
        // game-over background is opaque.
        Assert.Equal(0f, NightManager.instance.imageNight.color.a);
        AudioSource oldAmbiance = AudioManager.instance.myAmbianceSource;
        Play("button menu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("GameOverText"));
        Play("button start");
        Assert.False(GameOverManager.instance.IsGameOver());
        // The old ambiance source is compared with == null, which Unity's equality makes true once
        // the object has been destroyed by the scene change.
        Assert.True(oldAmbiance == null);
        // Starting again resets the values: moral is back to 50, the game-over flag is cleared and
        // the day's letters are stacked again.
        Assert.Equal(50, Game.moral);
        Assert.NotNull(GameObject.Find("Classic1"));
    }

    [Fact]
    public void Job13_AWarDayBombsUntilNight()
    {
        PlayDayZero();
        // Queuing WarDay before the next day makes the morning a war day.
        AudioManager.instance.NextMorning("WarDay");
        Play("button nextday", "wait 10");
        AudioManager audio = AudioManager.instance;
        Assert.True(audio.warDay.isPlaying);
        Assert.Equal("Bombarding", audio.mySfxSource.clip.name);
        // At 20.5 s into the war day, the first explosion particle is expected to be playing.
        Play("wait 10.5");
        Assert.True(audio.exploParticle[0].isPlaying);
        Game.EndDay();
        // The clip is cleared after EndDay, so the later null check shows that no new bombing
        // sound was assigned during the night.
        audio.mySfxSource.clip = null;
        Play("wait 10");
        Assert.False(audio.warDay.isPlaying);
        Assert.Null(audio.mySfxSource.clip);
    }

    [Fact]
    public void Job14_BarsFollowValuesAndIndicatorsFadeInAndOut()
    {
        Host.Start(1);
        Game.barManager.SetFoodBar(25);
        Game.barManager.SetMoralBar(150);
        Assert.Equal(0.25f, Game.barManager.foodBar.size);
        // A value of 150 gives a full bar, the same size as a value of 100.
        Assert.Equal(1f, Game.barManager.moralBar.size);
        Game.barManager.FoodUp();
        Play("wait 2");
        Assert.Equal(1f, Game.barManager.foodUp.color.a, 2);
        Play("wait 2.02");
        // The food-up indicator is fully visible 2 s after FoodUp and has faded back to 0 by 4.02
        // s.
        Assert.Equal(0f, Game.barManager.foodUp.color.a, 2);
    }

    [Fact]
    public void Job15_SpaceShakesTheCameraAndItEndsWhereItWas()
    {
        Host.Start(1);
        Play("key Space", "wait 0.1");
        Assert.NotEqual(new Vector3(0f, 0f, -10f).ToString(), Camera.main.transform.position.ToString());
        Play("wait 0.5");
        // After the shake, the camera returns exactly to its starting position (0, 0, -10).
        Assert.Equal(new Vector3(0f, 0f, -10f).ToString(), Camera.main.transform.position.ToString());
    }

    [Fact]
    public void Job16_ArrowsSpinTheWheelAndItsMotionAmountFollows()
    {
        Host.Start(2);
        Material material = Get<Renderer>("Wheel").material;
        Play("key UpArrow 1");
        Assert.Equal(0.1f, material.GetFloat("_MotionAmount"), 3);
        Play("key UpArrow 20");
        Assert.Equal(-100f, Get<Rigidbody>("Wheel").angularVelocity.x, 2);
        // The motion amount grows with the wheel's spin and is expected to stay within ±0.25. Here
        // it reads 0.25 at an angular velocity of -100, and -0.25 after spinning the other way.
        Assert.Equal(0.25f, material.GetFloat("_MotionAmount"));
        Play("key DownArrow 15");
        Assert.Equal(-0.25f, material.GetFloat("_MotionAmount"));
    }

    [Fact]
    public void Job17_MaterialFactoryCachesOneMaterialPerShaderAndDisposesThem()
    {
        Host.Start(2);
        MaterialFactory factory = new MaterialFactory();
        Material material = factory.Get("Hidden/Post FX/Wheel Motion Vectors");
        Assert.Equal("PostFX - Wheel Motion Vectors", material.name);
        Assert.Equal(HideFlags.DontSave, material.hideFlags);
        Assert.Same(material, factory.Get("Hidden/Post FX/Wheel Motion Vectors"));
        // A shader that is not found throws on every call, so a failed lookup is not cached.
        Assert.Throws<System.ArgumentException>(() => factory.Get("Hidden/Missing"));
        Assert.Throws<System.ArgumentException>(() => factory.Get("Hidden/Missing"));
        factory.Dispose();
        // The short wait lets the destruction started by Dispose take effect, after which Unity's
        // equality reports the material as null.
        Play("wait 0.02");
        Assert.True(material == null);
        // After Dispose the cache is empty, so Get builds a new material.
        Assert.NotSame(material, factory.Get("Hidden/Post FX/Wheel Motion Vectors"));
    }

    [Fact]
    public void SettersCapAt100DrawOnlyOnTheDaysFirstChangeAndEndTheGameAtZeroAnyTime()
    {
        Host.Start(1);
        Game.military = 150;
        Assert.Equal(100, Game.military);
        Assert.Equal(1f, Game.barManager.militaryBar.size);
        Game.moral = 60;
        // Setting moral to 60 is the day's first change, so only that change can queue an event.
        // The drop to 10 queues nothing, and only the end-of-day 5 is taken.
        Game.moral = 10;
        Game.EndDay();
        Assert.Equal(10 - 5, Game.moral);
        Assert.False(GameOverManager.instance.IsGameOver());
        Game.moral = 0;
        // A value of zero ends the game at once, without waiting for EndDay.
        Assert.True(GameOverManager.instance.IsGameOver());
    }

    [Fact]
    public void LaterLowDropsQueueByChanceAndHighValuesQueueNegativeEvents()
    {
        Host.Start(1);
        Game.moral = 10;
        Game.BeginDay();
        Game.eventProbability_positive = -1;
        Game.moral = 10;
        Game.BeginDay();
        Game.eventProbability_positive = 100;
        Game.moral = 10;
        Game.BeginDay();
        Game.eventProbability_negative = 100;
        Game.food = 90;
        Game.EndDay();
        // Worked value: the first drop queues +20; the drop with a probability of -1 queues
        // nothing; the drop with a probability of 100 queues another +20. With the end-of-day 5,
        // moral is 10 + 20 + 20 - 5 = 45.
        Assert.Equal(10 + 20 + 20 - 5, Game.moral);
        // At 90, food is high enough that a probability of 100 queues a negative event of -15.
        // Together with the two 5-point losses, food ends at 65.
        Assert.Equal(90 - 5 - 15 - 5, Game.food);
    }

    [Fact]
    public void QueuedEventsFireAfterTheirDaysAndAGameOverEventStopsThePass()
    {
        Host.Start(1);
        Game.AddEvent(Event("", 2, 20));
        Game.EndDay();
        Assert.Equal(50, Game.military);
        Game.BeginDay();
        Game.EndDay();
        Assert.Equal(70, Game.military);

        Host.Start(1);
        // The game-over event is put first in the list for index 1, so the later events in that
        // pass are not applied: moral stays at 50.
        Game.dailyLists[1].eventList.Insert(0, ScriptableObject.CreateInstance<GameOverEvent>());
        Game.EndDay();
        Play("wait 1.1");
        Assert.True(GameOverManager.instance.IsGameOver());
        Assert.Equal(50, Game.moral);
        Assert.Equal(0f, NightManager.instance.imageNight.color.a);
    }

    [Fact]
    public void TheDayEndsWhenItsTimeRunsOut()
    {
        Host.Start(1);
        // After 61 s the day has run out on its own, and the next-day button is shown.
        Play("wait 61");
        Assert.True(NightManager.instance.nextDayButton.activeSelf);
        Assert.Equal(40, Game.food);
        for (int letter = 0; letter < 3; letter++)
        {
            // Letters 0 and 1 come from the incoming pile and letter 2 from the outgoing pile.
            // Handling them after the day has already ended is expected to leave food unchanged,
            // so the day does not end a second time.
            Play(letter < 2 ? "click 160 180" : "click 640 180", "wait 1.1", "click 400 330", "wait 1");
        }
        Assert.Equal(40, Game.food);
    }

    [Fact]
    public void TodaysLettersComeInListOrderThenTheCarriedMailWhichIsEmptied()
    {
        Host.Start(1);
        foreach (LetterType type in new[] { LetterType.Outcoming, LetterType.Incoming })
        {
            Letter letter = ScriptableObject.CreateInstance<Letter>();
            letter.type = type;
            letter.format = type == LetterType.Incoming ? LetterFormat.Transcript2 : LetterFormat.Transcript3;
            // The outgoing letter is added first, yet in the expected order it comes after the
            // incoming one.
            Game.AddMail(letter);
        }
        List<LetterFormat> formats = Game.GetTodayLetters().ConvertAll(l => l.format);
        Assert.Equal(new[] { LetterFormat.Classic1, LetterFormat.Transcript1, LetterFormat.Classic2, LetterFormat.Transcript2, LetterFormat.Transcript3 }, formats);
        // The first call emptied the carried mail, so a second call returns only the three letters
        // on the day's list.
        Assert.Equal(3, Game.GetTodayLetters().Count);
    }

    [Fact]
    public void PilesGiveTheFirstLetterOnTopThenNothingWhenEmpty()
    {
        Host.Start(1);
        Letter_go top = LetterManager.instance.GetLetterIncoming();
        Letter_go second = LetterManager.instance.GetLetterIncoming();
        Assert.Equal(LetterFormat.Classic1, top.format);
        Assert.Equal(LetterFormat.Transcript1, second.format);
        Assert.True(top.transform.position.y > second.transform.position.y);
        // The incoming pile holds two letters on day zero, so a third request returns null.
        Assert.Null(LetterManager.instance.GetLetterIncoming());
        Assert.Equal(LetterFormat.Classic2, LetterManager.instance.GetLetterOutcoming().format);
    }

    [Fact]
    public void ALetterIsUsedOnlyOnceArrivedAndAnEmptyPileOpensNothing()
    {
        Host.Start(1);
        // The stamp is clicked before the letter has arrived, so no stamp is made.
        Play("click 640 180", "click 400 330", "wait 1.1");
        Assert.Null(GameObject.Find("Stamp"));
        // After arrival, the same click stamps the letter. Clicking the now-empty outgoing pile
        // opens nothing, and the focal length stays at 1.
        Play("click 400 330", "wait 0.1", "click 640 180", "wait 1.1");
        Assert.NotNull(GameObject.Find("Stamp"));
        Assert.Equal(1f, Focal);
    }

    [Fact]
    public void AShortDragDoesNothingAndADiagonalDragDownThrows()
    {
        Host.Start(1);
        // A 50-pixel sideways drag neither censors nor throws: the letter stays open at y = 0.5.
        Play("click 160 180", "wait 1.1", "drag 250 400 300 400");
        Letter_go letter = Get<Letter_go>("Classic1");
        Assert.Equal(0.5f, letter.transform.position.y);
        // This drag is 300 px sideways and 150 px down, and it is expected to throw the letter
        // rather than censor it.
        Play("drag 250 400 550 250", "wait 1.1");
        Assert.False(letter.IsCensored());
        Assert.Equal(-7f, letter.transform.position.y);
    }

    [Fact]
    public void TheMorningIsSunnyUnlessRainWasQueued()
    {
        Host.Start(1);
        AudioManager.instance.NextMorning("RainyDay");
        AudioManager.instance.PlayNextMorning();
        Play("wait 1.1");
        Assert.Equal("RainyDay", AudioManager.instance.myAmbianceSource.clip.name);
        // A queued rain is used for one morning only; the next morning falls back to SunnyDay.
        AudioManager.instance.PlayNextMorning();
        Play("wait 1.1");
        Assert.Equal("SunnyDay", AudioManager.instance.myAmbianceSource.clip.name);
    }

    [Fact]
    public void TheNightShowsAtMostThreeDescribedEvents()
    {
        Host.Start(1);
        List<GameEvent> events = new List<GameEvent> { Event("", 0, 1), Event("a", 0, 1), Event("b", 0, 1), Event("c", 0, 1), Event("d", 0, 1) };
        // The event with an empty description is left out, and only three of the four described
        // events are expected on screen.
        NightManager.instance.StartNight(events, 5);
        Play("wait 1.1");
        // Split(' ')[0] keeps the text before the first space, which removes the padding that
        // follows each description.
        Assert.Equal(new[] { "a", "b", "c" }, NightManager.instance.myTextNight.ConvertAll(t => t.text.Split(' ')[0]));
        Assert.Equal("JOUR 5", NightManager.instance.actualday.text);
    }
}
