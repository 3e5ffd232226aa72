using UnityEngine;

public enum LetterType {Incoming, Outcoming};
public enum LetterFormat {Classic1, Classic2, Classic3, Transcript1, Transcript2, Transcript3 };

/// <summary>
/// Holds one event for each possible outcome; the controller records exactly one of them per
/// letter.
/// </summary>
public class Letter_go : MonoBehaviour {

	public LetterType type;
	bool isCensored = false;
    public LetterFormat format;

	public GameEvent distributed;
	public GameEvent censored;
	public GameEvent destroyed;

	public void Censor () {
		// Needs a child named censure_stamp, otherwise Find returns null and this throws.
		transform.Find ("censure_stamp").gameObject.SetActive (true);
		isCensored = true;
	}

	public bool IsCensored () {
		return isCensored;
	}
}
