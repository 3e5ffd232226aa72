// The scenes and assets Unity would load, built from src/'s own components wired as a Unity scene
// wires them. Art and sounds are named blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Shared by every scene and kept across loads: Desk hands it to the letter controller, and
    /// Show prints its depth-of-field focal length.
    /// </summary>
    public static PostProcessingProfile profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
    public static MaterialFactory materialFactory = new MaterialFactory();
    /// <summary>
    /// Making a Shader registers it under its name for Shader.Find. As static fields, both shaders
    /// exist before any scene is built.
    /// </summary>
    static Shader letterShader = new Shader("Custom/Letter");
    static Shader wheelShader = new Shader("Hidden/Post FX/Wheel Motion Vectors");
    /// <summary>
    /// Made on the first Desk load and reused by later ones, since static fields outlive scene
    /// loads.
    /// </summary>
    static List<GameObject> letterPrefabs;
    static GameObject stampPrefab;

    /// <summary>
    /// The parent is set first, while the new object is still at the origin, so x, y and z end up
    /// relative to the parent.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Each call makes its own object holding just that one component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f) where T : Component, new()
    {
        return Make(name, parent, x, y, z).AddComponent<T>();
    }

    /// <summary>
    /// The button's object is a child of parent, so its activeInHierarchy follows the parent's, and
    /// Host runs the handler only while the parent is shown. Loading the scene again replaces the
    /// entry under the same name.
    /// </summary>
    static void Button(string name, GameObject parent, Action handler)
    {
        Host.buttons[name] = (Make("Button " + name, parent.transform), handler);
    }

    /// <summary>
    /// Text is white; an alpha of 0 makes a label start invisible, as for the bar signs and the
    /// night texts.
    /// </summary>
    static Text Label(string name, Transform parent, string text, float alpha)
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        t.color = new Color(1f, 1f, 1f, alpha);
        return t;
    }

    /// <summary>
    /// A null clip leaves the source without one, and Play is called only when playing is true.
    /// </summary>
    static AudioSource Source(string name, Transform parent, string clip, float volume, bool playing)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        if (clip != null) source.clip = Campaign.Clip(clip);
        source.volume = volume;
        if (playing) source.Play();
        return source;
    }

    static Camera MainCamera()
    {
        // Camera.main looks for the MainCamera tag. At z -10, facing along +z, the camera looks at
        // the objects placed at z 0.
        Camera camera = Add<Camera>("Main Camera", null, 0f, 0f, -10f);
        camera.gameObject.tag = "MainCamera";
        return camera;
    }

    public static void Menu()
    {
        MainCamera();
        Menu_Manager menu = Add<Menu_Manager>("Menu");
        menu.canvasMenu = Make("CanvasMenu");
        menu.canvasCredit = Make("CanvasCredit");
        Button("start", menu.canvasMenu, menu.StartGame);
        Button("credits", menu.canvasMenu, menu.CreditGame);
        Button("exit", menu.canvasMenu, menu.ExitGame);
        Label("Credits", menu.canvasCredit.transform, "Un jeu sur la censure pendant la Grande Guerre", 1f);
        Button("back", menu.canvasCredit, menu.MenuGame);
        // Deactivated only after the label and the back button are added, so back does nothing
        // until the credits canvas is shown.
        menu.canvasCredit.SetActive(false);
        Light light = Add<Light>("Light");
        light.intensity = 3f;
        light.gameObject.AddComponent<Menu_Light>();
        AudioSource music = Source("Music", null, "MenuMusic", 0.3f, true);
        Make("Watch", music.transform).AddComponent<Menu_WatchBehaviour>();
        AudioSource click = Source("MenuSound", null, "Click", 1f, false);
        // The click manager is given the same source it sits on as its clickButton.
        click.gameObject.AddComponent<MenuSound_Manager>().clickButton = click;
    }

    /// <summary>Six letter prefabs (Classic1..3, Transcript1..3) and the stamp, made once.</summary>
    static void MakePrefabs()
    {
        letterPrefabs = new List<GameObject>();
        // Values come sorted by value, and Desk's GetRange calls take the first three as classic
        // and the next three as transcript, so both depend on that order.
        foreach (LetterFormat format in Enum.GetValues<LetterFormat>())
        {
            GameObject letter = new GameObject(format.ToString(), true);
            letter.tag = "Letter";
            BoxCollider box = letter.AddComponent<BoxCollider>();
            box.size = new Vector3(2f, 2.6f, 0.05f);
            // The box starts disabled, so Physics.Raycast skips the prefab until something enables
            // it.
            box.enabled = false;
            letter.AddComponent<Renderer>().sharedMaterials = new[] { new Material(letterShader), new Material(letterShader) };
            letter.AddComponent<Letter_go>();
            letterPrefabs.Add(letter);
        }
        stampPrefab = new GameObject("Stamp", true);
    }

    public static void Desk()
    {
        if (letterPrefabs == null) MakePrefabs();
        Camera camera = MainCamera();
        MovementControllerLetter controller = camera.gameObject.AddComponent<MovementControllerLetter>();
        camera.gameObject.AddComponent<Test>();
        controller.mCamera = camera;
        controller.ppProfile = profile;
        // OpenLetter sits 1 unit nearer the camera than the piles, which lie at z 0.
        controller.posOpenLetter = Make("OpenLetter", null, 0f, 0.5f, -1f).transform;
        controller.posSendLetter = Make("SentLetters", null, -4.5f, 3.5f).transform;
        controller.posThrowLetter = Make("ThrownLetters", null, 0f, -7f).transform;
        controller.stampPrefab = stampPrefab;
        controller.LetterAudio = Campaign.Clips("Stamp", "Pick", "Send", "Throw");
        controller.radioAudio = Campaign.Clips("RadioOn", "RadioOff");
        controller.sfxEnviro = Source("SfxEnviro", camera.transform, null, 1f, false);

        LetterManager letters = Add<LetterManager>("LetterManager");
        // The incoming pile sits at x -4 and the outgoing pile at x 4, both at y -2.
        letters.posIncomingLetters = Pile("LettersIncoming", -4f);
        letters.posOutcomingLetters = Pile("LettersOutcoming", 4f);
        letters.letterThickness = 0.01f;
        letters.angleRandomization = 5f;

        AudioSource radio = Source("Radio", null, "Radio", 0.4f, true);
        // Source builds at the origin, so the radio is moved afterwards. Its collider makes it a
        // target for Physics.Raycast, and its tag marks it as the radio.
        radio.transform.localPosition = new Vector3(4.5f, 3f, 0f);
        radio.gameObject.tag = "Radio";
        radio.gameObject.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 0.5f);
        radio.gameObject.AddComponent<RadioBehaviour>();
        // The switch is turned 18 degrees about y relative to the radio.
        Make("Switch", radio.transform).transform.localRotation = Quaternion.Euler(0f, 18f, 0f);

        BarManager bars = Add<BarManager>("Bars");
        bars.moralBar = Add<Scrollbar>("MoralBar", bars.transform);
        bars.foodBar = Add<Scrollbar>("FoodBar", bars.transform);
        bars.militaryBar = Add<Scrollbar>("MilitaryBar", bars.transform);
        bars.moralUp = Label("MoralUp", bars.transform, "+", 0f);
        bars.moralDown = Label("MoralDown", bars.transform, "-", 0f);
        bars.foodUp = Label("FoodUp", bars.transform, "+", 0f);
        bars.foodDown = Label("FoodDown", bars.transform, "-", 0f);
        bars.militaryUp = Label("MilitaryUp", bars.transform, "+", 0f);
        bars.militaryDown = Label("MilitaryDown", bars.transform, "-", 0f);

        NightManager night = Add<NightManager>("Night");
        night.imageNight = Add<Image>("Overlay", night.transform);
        // All three night texts and the day label start empty and invisible.
        for (int i = 1; i <= 3; i++) night.myTextNight.Add(Label("NightText" + i, night.transform, "", 0f));
        night.actualday = Label("Day", night.transform, "", 0f);
        night.nextDayButton = Make("NextDayButton", night.transform);
        // NextDay runs only while NextDayButton is active in the hierarchy.
        Button("nextday", night.nextDayButton, night.NextDay);

        GameOverManager gameOver = Add<GameOverManager>("GameOver");
        gameOver.gameOverObject = Make("GameOverPanel", gameOver.transform);
        gameOver.text = Label("GameOverText", gameOver.gameOverObject.transform, "", 1f);
        gameOver.background = Add<Image>("Background", gameOver.gameOverObject.transform);
        // The background starts black and fully transparent.
        gameOver.background.color = new Color(0f, 0f, 0f, 0f);
        Button("menu", gameOver.gameOverObject, gameOver.BackToMenu);
        // The panel starts hidden, so the menu button does nothing until the game-over panel is
        // shown.
        gameOver.gameOverObject.SetActive(false);

        AudioManager audio = Add<AudioManager>("Audio");
        audio.warDay = Source("WarDay", audio.transform, "WarDay", 1f, false);
        audio.myAmbianceSource = Source("Ambiance", audio.transform, "SunnyDay", 0.75f, true);
        audio.mySfxSource = Source("Sfx", audio.transform, null, 1f, false);
        // The desk light is a root object at z -5 and starts at intensity 3, like the menu light.
        audio.myLight = Add<Light>("Light", null, 0f, 0f, -5f);
        audio.myLight.intensity = 3f;
        audio.exploParticle.Add(Add<ParticleSystem>("Explosion", null, 2f, 2f));
        // RainyDay is also the audio name of the mother's-letter event in Campaign, so that
        // event's name has a matching ambiance clip here.
        foreach (string clip in new[] { "NightDay", "SunnyDay", "RainyDay" }) audio.ambianceDictionary[clip] = Campaign.Clip(clip);
        foreach (string clip in new[] { "EndNight", "Bombarding" }) audio.sfxDictionary[clip] = Campaign.Clip(clip);
        audio.bombLow = 5;
        audio.bombHigh = 10;

        // Built last, once the bars and prefabs it refers to exist; Fill then writes the starting
        // values and the whole campaign into it.
        GameManager game = Add<GameManager>("GameManager");
        game.barManager = bars;
        Transform watch = Make("Watch", null, 0f, 4f).transform;
        game.watchTic = Make("WatchTic", watch);
        // New lists holding the first three and the last three prefabs; the prefab objects
        // themselves are shared, not copied.
        game.letterClassicList = letterPrefabs.GetRange(0, 3);
        game.letterTranscriptList = letterPrefabs.GetRange(3, 3);
        Campaign.Fill(game);
    }

    /// <summary>
    /// The pile's tag is its own name, and its flat box collider lets rays find it.
    /// </summary>
    static Transform Pile(string tag, float x)
    {
        GameObject pile = Make(tag, null, x, -2f);
        pile.tag = tag;
        pile.AddComponent<BoxCollider>().size = new Vector3(2f, 2.5f, 0.2f);
        return pile.transform;
    }

    /// <summary>The Post Processing example: a wheel whose motion-vector material shows its spin.</summary>
    public static void Wheel()
    {
        MainCamera();
        GameObject wheel = Make("Wheel");
        wheel.AddComponent<Rigidbody>();
        Renderer renderer = wheel.AddComponent<Renderer>();
        // The material comes from the factory by the wheel shader's name rather than being made
        // here.
        renderer.sharedMaterials = new[] { materialFactory.Get(wheelShader.name) };
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 10f;
        controller.motionVectorRenderer = renderer;
    }
}
