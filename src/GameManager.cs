/*
 * Runs the day cycle and four resources capped at 100. Start selects the first daily list and
 * begins a timed day, and Update counts it down. EndDay advances the day, charges food, selects
 * the next list and calls CheckEvents. CheckEvents triggers that day's scripted events plus any
 * queued ones now due, then hands them to NightManager. Resource setters update the bars and call
 * CheckCriticalEvent, which can trigger game over or queue a random follow-up into the same
 * waiting list.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Event queued with a countdown in days. CheckEvents decrements it once per EndDay and triggers
/// the event once it reaches zero or less.
/// </summary>
public class WaitingEvent
{
    public GameEvent gameEvent;
    public int remainingDays;
}

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    [Header("Ressources")]
    [SerializeField]
    private int _moral;
    [SerializeField]
    private int _food;
    [SerializeField]
    private int _military;
    [SerializeField]
    private int _commandment;

    [Header("Evenements Critiques")]
    public int highLimit;
    public int lowLimit;
    /// <summary>
    /// Compared using &lt;= with Random.Range(0, 100), which yields 0 to 99. So 30 gives a 31 in
    /// 100 chance, and 0 still gives 1 in 100.
    /// </summary>
    public int eventProbability_positive;
    public int eventProbability_negative;

    public List<GameEvent> moral_positive;
    public List<GameEvent> moral_negative;
    public GameEvent moral_gameover;

    public List<GameEvent> food_positive;
    public List<GameEvent> food_negative;
    public GameEvent food_gameover;

    public List<GameEvent> military_positive;
    public List<GameEvent> military_negative;
    public GameEvent military_gameover;

    public List<GameEvent> commandment_positive;
    public List<GameEvent> commandment_negative;
    public GameEvent commandment_gameover;

    [Header("Listes Journalières")]
    public List<DailyList> dailyLists;

    [Header("Paramètres")]
    public float dayDuration;
    public int dailyFoodComsumption;

    [Header("Références")]
    public BarManager barManager;
    public GameObject watchTic;

    [Header("Prefabs")]
    public List<GameObject> letterClassicList;
    public List<GameObject> letterTranscriptList;

    [HideInInspector]
    public Letter_go currentLetter;
    [HideInInspector]
    public DailyList currentDailyList;

    // privates
    private int _currentDay;
    /// <summary>
    /// Events waiting for their countdown. AddEvent and CheckCriticalEvent fill it, and the end of
    /// CheckEvents removes the due entries.
    /// </summary>
    private List<WaitingEvent> _eventList = new List<WaitingEvent>();
    /// <summary>
    /// Letters added by triggered events. They are held until the next GetTodayLetters call, which
    /// hands them out once and clears them.
    /// </summary>
    private Mail _tempMail = new Mail();
    /// <summary>
    /// One-shot flags, set the first time a resource drops below lowLimit. Nothing clears them.
    /// </summary>
    bool _bmoral, _bmilitary, _bfood, _bcommandment;
    /// <summary>
    /// Set after the first assignment of the day and cleared in BeginDay. Later changes that day
    /// skip the critical check unless they reach zero or less.
    /// </summary>
    bool _bmoralTemp, _bmilitaryTemp, _bfoodTemp, _bcommandmentTemp;

    float _dayTime;
    bool _dayrunning;

    Tween _watchTween;

    #region accessors
    /// <summary>
    /// Capped at 100 with no lower bound. Zero or less reaches game over on any assignment.
    /// </summary>
    public int moral
    {
        set
        {
            // Values above 100 become 100, so 130 stores 100. Negative values are stored as given.
            if (value > 100)
            {
                _moral = 100;
            }
            else
            {
                _moral = value;
            }
            barManager.SetMoralBar(_moral);

            if (!_bmoralTemp || _moral <= 0)
            {
                _bmoralTemp = true;
                CheckCriticalEvent(_moral, ref _bmoral, ref moral_positive, ref moral_negative, moral_gameover);
            }
        }
        get
        {
            return _moral;
        }
    }

    /// <summary>
    /// Same capping, bar update and check as moral, using the food lists and flags.
    /// </summary>
    public int food
    {
        set
        {
            if (value > 100)
            {
                _food = 100;
            }
            else
            {
                _food = value;
            }
            barManager.SetFoodBar(_food);

            if (!_bfoodTemp || _food <= 0)
            {
                _bfoodTemp = true;
                CheckCriticalEvent(_food, ref _bfood, ref food_positive, ref food_negative, food_gameover);
            }
        }
        get
        {
            return _food;
        }
    }

    public int military
    {
        set
        {
            if (value > 100)
            {
                _military = 100;
            }
            else
            {
                _military = value;
            }
            barManager.SetMilitaryBar(_military);

            if (!_bmilitaryTemp || _military <= 0)
            {
                _bmilitaryTemp = true;
                CheckCriticalEvent(_military, ref _bmilitary, ref military_positive, ref military_negative, military_gameover);
            }
        }
        get
        {
            return _military;
        }
    }

    public int commandment
    {
        set
        {
            if (value > 100)
            {
                _commandment = 100;
            }
            else
            {
                _commandment = value;
            }

            // Unlike the other three resources, no bar is updated here.
            if (!_bcommandmentTemp || _commandment <= 0)
            {
                _bcommandmentTemp = true;
                CheckCriticalEvent(_commandment, ref _bcommandment, ref commandment_positive, ref commandment_negative, commandment_gameover);
            }
        }
        get
        {
            return _commandment;
        }
    }
    #endregion

    #region methods
    private void Awake()
    {
        if (instance != null)
        {
            // A newer instance destroys the older one's object and takes over.
            Destroy(instance.gameObject);
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        if (barManager == null)
        {
            Debug.LogWarning("missing reference for the bar manager");
        }
    }

    private void Start()
    {
        // _currentDay is still 0 here, so the first daily list is used. LetterManager is set up
        // before the day starts.
        currentDailyList = dailyLists[_currentDay];
        LetterManager.instance.SetupLetters();
        instance.BeginDay();
        // Reading through the getters only refreshes the bars. No setter runs, so the starting
        // values trigger no critical check.
        barManager.SetMoralBar(moral);
        barManager.SetFoodBar(food);
        barManager.SetMilitaryBar(military);
    }

    private void Update()
    {
        if (_dayrunning)
        {
            // With dayDuration 60, the day ends after roughly 60 s of running frames.
            _dayTime -= Time.deltaTime;
            if (_dayTime <= 0.0f)
            {
                EndDay();
            }
        }
    }

    public void BeginDay()
    {
        // Reopens every resource to one critical check on its next assignment.
        _bmoralTemp = false;
        _bfoodTemp = false;
        _bmilitaryTemp = false;
        _bcommandmentTemp = false;

        _dayTime = dayDuration;
        _dayrunning = true;
        // The watch hand is reset and turned a full 360 degrees over the day's duration.
        watchTic.transform.localRotation = Quaternion.Euler(Vector3.zero);
        _watchTween = watchTic.transform.DOLocalRotate(new Vector3(0, 0, 360), dayDuration, RotateMode.LocalAxisAdd);
    }

    public void EndDay()
    {
        // A letter handled after the time ran out must not end the same day again.
        if (!_dayrunning)
        {
            return;
        }
        _dayrunning = false;
        // Kill(false) stops the hand where it is, without jumping it to the end.
        _watchTween.Kill(false);

        _currentDay++;
        // Goes through the setter, so the critical check runs if food has not already changed today
        // or drops to zero or less.
        food -= dailyFoodComsumption;

        // With three daily lists, ending day index 2 makes _currentDay 3, so only the warning
        // runs. No events trigger and no night starts.
        if (_currentDay < dailyLists.Count)
        {
            currentDailyList = dailyLists[_currentDay];
            CheckEvents();
        }

        else
        {
            Debug.LogWarning("DAILY LIST FINISHED. You should have a gameOverEvent the last day.");
        }
    }

    public void AddEvent(GameEvent e)
    {
        // A null event is ignored. The event is only queued here, and its modifiers apply when
        // CheckEvents triggers it after its countdown.
        if (e != null)
        {
            WaitingEvent we = new WaitingEvent();
            we.gameEvent = e;
            we.remainingDays = e.remainingTime;
            _eventList.Add(we);

            // Indicators flash by sign only. A zero modifier flashes nothing, and commandment has
            // no indicator.
            if (e.moral > 0)
            {
                barManager.MoralUp();
            }
            else if (e.moral < 0)
            {
                barManager.MoralDown();
            }
            if (e.food > 0)
            {
                barManager.FoodUp();
            }
            else if (e.food < 0)
            {
                barManager.FoodDown();
            }
            if (e.military > 0)
            {
                barManager.MilitaryUp();
            }
            else if (e.military < 0)
            {
                barManager.MilitaryDown();
            }
        }
    }

    public void AddMail(Letter l)
    {
        // Anything that is not Incoming goes to the outcoming list.
        if(l.type == LetterType.Incoming)
        {
            _tempMail.incoming.Add(l);
        }
        else
        {
            _tempMail.outcoming.Add(l);
        }
    }

    private void CheckEvents()
    {
        List<GameEvent> eventsToTrigger = new List<GameEvent>();
        // Today's scripted events come first, then queued events that have fallen due.
        foreach (var e in currentDailyList.eventList)
        {
            eventsToTrigger.Add(e);
        }

        foreach (var e in _eventList)
        {
            // Every waiting entry counts down one day per call. remainingTime 1 falls due at the
            // next EndDay and 2 at the one after. A value of 0 or less falls due at the next
            // EndDay as well.
            e.remainingDays--;
            if (e.remainingDays <= 0)
            {
                eventsToTrigger.Add(e.gameEvent);
            }
        }

        foreach (var e in eventsToTrigger)
        {
            // An exact GameOverEvent triggers and returns at once. Later events then do not
            // trigger, no night starts, and due entries stay in the waiting list.
            if (e.GetType() == typeof(GameOverEvent))
            {
                e.Trigger();
                return;
            }
            else
            {
                e.Trigger();
            }
        }

        // The night is given the upcoming day number: after the first day _currentDay is 1, so 2
        // is passed.
        NightManager.instance.StartNight(eventsToTrigger, _currentDay + 1);
        // Removes every entry whose countdown is zero or less, including any queued by the
        // triggers above.
        _eventList.RemoveAll(e => e.remainingDays <= 0);
    }

    public List<Letter_go> GetTodayLetters()
    {
        List<Letter_go> returnList = new List<Letter_go>();

        List<Letter> mixMailList = new List<Letter>();

        // The order is daily incoming, daily outcoming, then event-added incoming and outcoming.
        foreach (Letter l in currentDailyList.mail.incoming)
        {
            mixMailList.Add(l);
        }
        foreach (Letter l in currentDailyList.mail.outcoming)
        {
            mixMailList.Add(l);
        }
        foreach (Letter l in _tempMail.incoming)
        {
            mixMailList.Add(l);
        }
        foreach (Letter l in _tempMail.outcoming)
        {
            mixMailList.Add(l);
        }

        // Only the event-added letters are cleared. The daily list's letters are read again on
        // another call the same day.
        _tempMail.incoming.Clear();
        _tempMail.outcoming.Clear();

        foreach (Letter l in mixMailList)
        {
            Letter_go letterGo;
            // Each format maps to a fixed prefab index, so both prefab lists need at least three
            // entries. For example, Classic2 uses letterClassicList[1] and Transcript3 uses
            // letterTranscriptList[2].
            switch (l.format)
            {
                case LetterFormat.Classic1:
                    letterGo = Instantiate(letterClassicList[0]).GetComponent<Letter_go>();
                    break;

                case LetterFormat.Classic2:
                    letterGo = Instantiate(letterClassicList[1]).GetComponent<Letter_go>();
                    break;

                case LetterFormat.Classic3:
                    letterGo = Instantiate(letterClassicList[2]).GetComponent<Letter_go>();
                    break;

                case LetterFormat.Transcript1:
                    letterGo = Instantiate(letterTranscriptList[0]).GetComponent<Letter_go>();
                    break;

                case LetterFormat.Transcript2:
                    letterGo = Instantiate(letterTranscriptList[1]).GetComponent<Letter_go>();
                    break;

                case LetterFormat.Transcript3:
                    letterGo = Instantiate(letterTranscriptList[2]).GetComponent<Letter_go>();
                    break;

                default:
                    // Any other format falls back to the first classic prefab and logs a warning.
                    letterGo = Instantiate(letterClassicList[0]).GetComponent<Letter_go>();
                    Debug.LogWarning("Wrong Format", letterGo);
                    break;
            }
            letterGo.Construct(l.letterTex, l.censorshipTex, l.type, l.format, l.destroyed, l.distributed, l.censored, l.opened);
            returnList.Add(letterGo);
        }

        return returnList;
    }
    

    private void CheckCriticalEvent(int value, ref bool once, ref List<GameEvent> listPositive, ref List<GameEvent> listNegative, GameEvent gameover)
    {
        int randomIndex = 0;
        // Drawn on every call, whichever branch runs.
        int randomProba = Random.Range(0, 100);

        // Zero or less triggers this resource's game-over event, regardless of once or the limits.
        if (value <= 0)
        {
            gameover.Trigger();
        }
        else if (value < lowLimit)
        {
            Debug.Log("lowlimit");
            if (listPositive.Count > 0)
            {
                randomIndex = Random.Range(0, listPositive.Count);

                // Until the flag is set, a positive event is always queued; after that, only by
                // chance. With lowLimit 20, value 15, the flag set and eventProbability_positive
                // 30, an event is queued when the draw is 0 to 30. An empty positive list leaves
                // the flag unset.
                if (!once)
                {
                    Debug.Log("once");
                    once = true;
                    WaitingEvent we = new WaitingEvent();
                    we.gameEvent = listPositive[randomIndex];
                    we.remainingDays = listPositive[randomIndex].remainingTime;
                    _eventList.Add(we);
                }
                else if(randomProba <= eventProbability_positive)
                {
                    WaitingEvent we = new WaitingEvent();
                    we.gameEvent = listPositive[randomIndex];
                    we.remainingDays = listPositive[randomIndex].remainingTime;
                    _eventList.Add(we);
                }
            }
        }
        else if (value > highLimit)
        {
            if (listNegative.Count > 0)
            {
                randomIndex = Random.Range(0, listNegative.Count);
                // Above highLimit there is no guaranteed first event. Each check queues a random
                // negative event only when the draw passes.
                if(randomProba <= eventProbability_negative)
                { 
                    WaitingEvent we = new WaitingEvent();
                    we.gameEvent = listNegative[randomIndex];
                    we.remainingDays = listNegative[randomIndex].remainingTime;
                    _eventList.Add(we);
                }
            }
        }
    }
    #endregion
}
