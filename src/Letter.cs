/*
 * Letter asset. Its type picks the Mail list that AddMail puts it in, its format picks the prefab
 * GetTodayLetters instantiates, and every field is passed to Letter_go.Construct.
 */
using UnityEngine;

public enum LetterType {Incoming, Outcoming};
public enum LetterFormat {Classic1, Classic2, Classic3, Transcript1, Transcript2, Transcript3 };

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
