// The campaign as Unity would hold it in ScriptableObject assets: the desk's settings, the critical
// and game-over events, and the daily lists with their letters and events. Art and sounds are named
// blank placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class Campaign
{
    /// <summary>
    /// Returns a clip that carries nothing but its name; Scenes.Source and the Desk's audio
    /// dictionaries pick sounds by these names.
    /// </summary>
    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Keeps the order of the names, so Desk's letter sounds come back as Stamp, Pick, Send and
    /// Throw at indexes 0 to 3.
    /// </summary>
    public static List<AudioClip> Clips(params string[] names)
    {
        return new List<string>(names).ConvertAll(Clip);
    }

    /// <summary>
    /// The four ints go to moral, food, military and commandment in that order, so Event("...", 5,
    /// 10, 0, 0) carries 5 moral and 10 food. Days fills remainingTime, audio is a sound name
    /// rather than a clip, and a letter, when given, joins the event's incoming letters, which is
    /// how the family letter reaches the desk.
    /// </summary>
    static GameEvent Event(string description, int moral, int food, int military, int commandment, int days = 0, string audio = "", Letter letter = null)
    {
        GameEvent e = ScriptableObject.CreateInstance<GameEvent>();
        e.description = description;
        e.moral = moral;
        e.food = food;
        e.military = military;
        e.commandment = commandment;
        e.remainingTime = days;
        e.audioClip = audio;
        if (letter != null) e.letters.incoming.Add(letter);
        return e;
    }

    /// <summary>
    /// Used both for the four resource collapses and, at the end of Fill, for the last day's only
    /// event.
    /// </summary>
    static GameOverEvent GameOver(string description)
    {
        GameOverEvent e = ScriptableObject.CreateInstance<GameOverEvent>();
        e.description = description;
        return e;
    }

    /// <summary>
    /// The three events are stored as the distributed, censored and destroyed outcomes, in that
    /// argument order. Each texture is a new object named after its string; a null censorship name
    /// leaves censorshipTex null, as for the convoy telegram and the child's letter.
    /// </summary>
    static Letter Letter(LetterFormat format, LetterType type, string texture, string censorship, GameEvent distributed, GameEvent censored, GameEvent destroyed)
    {
        Letter l = ScriptableObject.CreateInstance<Letter>();
        l.format = format;
        l.type = type;
        l.letterTex = new Texture { name = texture };
        l.censorshipTex = censorship == null ? null : new Texture { name = censorship };
        l.distributed = distributed;
        l.censored = censored;
        l.destroyed = destroyed;
        return l;
    }

    /// <summary>
    /// Events go into eventList as given. Letters are split by type: Incoming goes into
    /// mail.incoming and every other type into mail.outcoming, and each list keeps its order. The
    /// events array must not be null, because AddRange throws on null, so a day with no events
    /// passes an empty array.
    /// </summary>
    static DailyList Day(GameEvent[] events, params Letter[] letters)
    {
        DailyList day = ScriptableObject.CreateInstance<DailyList>();
        day.eventList.AddRange(events);
        // For the first day this puts the mother's letter and the convoy telegram in incoming and
        // the position letter in outcoming.
        foreach (Letter l in letters) (l.type == LetterType.Incoming ? day.mail.incoming : day.mail.outcoming).Add(l);
        return day;
    }

    /// <summary>
    /// Writes a non-public instance field by name through reflection, boxing the int. A name that
    /// matches no such field makes GetField return null, and the SetValue call then throws.
    /// </summary>
    static void Set(GameManager game, string field, int value)
    {
        typeof(GameManager).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(game, value);
    }

    public static void Fill(GameManager game)
    {
        // The four resources start at 50, midway between lowLimit 20 and highLimit 80, which are
        // set just below.
        foreach (string resource in new[] { "_moral", "_food", "_military", "_commandment" }) Set(game, resource, 50);
        game.lowLimit = 20;
        game.highLimit = 80;
        game.eventProbability_positive = 30;
        game.eventProbability_negative = 30;
        game.dayDuration = 60f;
        game.dailyFoodComsumption = 5;

        // Each resource gets one positive event of +20 and one negative event of -15 to itself,
        // plus its game-over. Only the moral setback also touches another resource, taking 5 from
        // commandment.
        game.moral_positive.Add(Event("Une permission exceptionnelle est accordée aux troupes.", 20, 0, 0, 0));
        game.moral_negative.Add(Event("Trop confiants, les soldats négligent la discipline.", -15, 0, 0, -5));
        game.moral_gameover = GameOver("Le moral s'est effondré : les soldats se mutinent.");
        game.food_positive.Add(Event("Un convoi de ravitaillement arrive au front.", 0, 20, 0, 0));
        game.food_negative.Add(Event("Les réserves de nourriture pourrissent dans les entrepôts.", 0, -15, 0, 0));
        game.food_gameover = GameOver("Les vivres sont épuisés : la famine gagne les tranchées.");
        game.military_positive.Add(Event("Des renforts rejoignent le régiment.", 0, 0, 20, 0));
        game.military_negative.Add(Event("L'état-major envoie vos troupes sur un autre front.", 0, 0, -15, 0));
        game.military_gameover = GameOver("L'armée est écrasée : l'ennemi perce le front.");
        game.commandment_positive.Add(Event("Le général vous félicite pour votre travail.", 0, 0, 0, 20));
        game.commandment_negative.Add(Event("L'état-major vous trouve trop zélé.", 0, 0, 0, -15));
        game.commandment_gameover = GameOver("Le commandement vous relève de vos fonctions : conseil de guerre.");

        // Built before the days because it goes into no day's mail: it arrives only through the
        // destroyed outcome of the first day's position letter.
        Letter family = Letter(LetterFormat.Classic3, LetterType.Incoming, "lettre_famille", "censure_famille",
            Event("La lettre de sa famille réconforte le soldat.", 10, 0, 0, 0),
            Event("La lettre de la famille arrive raturée.", -5, 0, 0, 5),
            Event("Le soldat se croit oublié des siens.", -10, 0, 0, 0));
        // The first day has no day-wide events, only three letters, two incoming and one outgoing.
        game.dailyLists.Add(Day(new GameEvent[0],
            Letter(LetterFormat.Classic1, LetterType.Incoming, "lettre_mere", "censure_mere",
                Event("Un soldat apprend que sa mère est malade, sous une pluie battante.", -10, 0, 0, 0, 0, "RainyDay"),
                Event("Le soldat reçoit une lettre rassurante de sa mère.", 5, 0, 0, 5),
                Event("Un soldat attend en vain des nouvelles de sa mère.", -5, 0, 0, 0)),
            Letter(LetterFormat.Transcript1, LetterType.Incoming, "telegramme_convoi", null,
                Event("Les soldats apprennent qu'un convoi de vivres arrive.", 5, 10, 0, 0),
                Event("La nouvelle du convoi est tenue secrète.", 0, 10, 0, 0),
                Event("Faute d'ordres, le convoi de vivres arrive avec deux jours de retard.", 0, 15, 0, 0, 2)),
            Letter(LetterFormat.Classic2, LetterType.Outcoming, "lettre_position", "censure_position",
                Event("Une lettre trahit la position du régiment : l'ennemi bombarde au matin.", 0, 0, -10, 0, 0, "WarDay"),
                Event("La position du régiment reste secrète.", 0, 0, 5, 5),
                Event("Sans nouvelles, la famille du soldat lui écrit.", -5, 0, 0, 0, 0, "", family))));
        // The second day opens with a winter event carrying -5 moral and -5 food.
        game.dailyLists.Add(Day(new[] { Event("Hiver rigoureux : le froid gagne les tranchées.", -5, -5, 0, 0) },
            Letter(LetterFormat.Classic3, LetterType.Incoming, "lettre_fiancee", "censure_fiancee",
                Event("La fiancée d'un soldat en épouse un autre.", -10, 0, 0, 0),
                Event("Le soldat garde l'espoir de revoir sa fiancée.", 5, 0, 0, 0),
                Event("Le soldat reste sans nouvelles de sa fiancée.", -5, 0, 0, 0)),
            Letter(LetterFormat.Transcript2, LetterType.Incoming, "ordres_offensive", "censure_ordres",
                Event("L'état-major ordonne une offensive.", -5, 0, 10, 0),
                Event("Les ordres arrivent incomplets.", 0, 0, -5, -10),
                Event("Les ordres se perdent : le général est furieux.", 0, 0, 0, -15)),
            Letter(LetterFormat.Transcript3, LetterType.Outcoming, "rapport_pertes", "censure_pertes",
                Event("Le rapport sur les pertes atteint l'arrière.", -10, 0, 0, 5),
                Event("Le rapport censuré rassure l'arrière.", 5, 0, 0, 0),
                Event("L'arrière ignore tout des combats.", 0, 0, 0, -5))));
        // The third day has one newspaper event and two letters, one incoming and one outgoing.
        game.dailyLists.Add(Day(new[] { Event("Les journaux annoncent une victoire.", 10, 0, 0, 0) },
            Letter(LetterFormat.Classic2, LetterType.Incoming, "lettre_enfant", null,
                Event("Un enfant écrit à son père.", 10, 0, 0, 0),
                Event("La lettre de l'enfant reste intacte.", 0, 0, 0, 0),
                Event("Le père attend une lettre de son enfant.", -10, 0, 0, 0)),
            Letter(LetterFormat.Transcript1, LetterType.Outcoming, "rapport_ennemi", "censure_ennemi",
                Event("Les renseignements sur l'ennemi parviennent à l'état-major.", 0, 0, 10, 0),
                Event("Le rapport censuré ne sert plus à rien.", 0, 0, -5, 0),
                Event("Les renseignements sont perdus.", 0, 0, -10, -5))));
        // The last day has no letters and a single GameOverEvent placed in a GameEvent array, so
        // GameOverEvent has to derive from GameEvent for this line to compile.
        game.dailyLists.Add(Day(new GameEvent[] { GameOver("L'armistice est signé : votre service à la censure prend fin.") }));
    }
}
