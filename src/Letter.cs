using UnityEngine;

/// <summary>
/// GetTodayLetters copies these fields into a new Letter_go.
/// </summary>
[System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/Lettre")]
public class Letter : ScriptableObject
{
    public Texture letterTex;
    public Texture censorshipTex;
    public LetterType type;
    public LetterFormat format;
    public GameEvent destroyed;
    public GameEvent distributed;
    public GameEvent censored;
    public GameEvent opened;
}
