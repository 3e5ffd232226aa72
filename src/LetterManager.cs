using System.Collections.Generic;
using UnityEngine;

/*
Init

Get Letters from gameMaster about actual Day for create the number of letter
Put all the letter in an index by categorie (incoming or outcoming)

*/

public class LetterManager : MonoBehaviour {

	public static LetterManager instance;

	public Transform posIncomingLetters;
	public Transform posOutcomingLetters;

	public float letterThickness;
	public float angleRandomization;

	/// Internal variable

	private List<Letter_go> newLetters = new List<Letter_go> ();
	private List<Letter_go> killedLetters = new List<Letter_go>();

	private List<Letter_go> incomingList = new List<Letter_go> ();
	private List<Letter_go> outcomingList = new List<Letter_go> ();

	/// <summary>
	/// The newest instance always wins: an existing manager is destroyed and replaced, and the
	/// survivor persists across scene loads.
	/// </summary>
	void Awake () {
		//Singleton Manager
		if (LetterManager.instance != null) {
			Destroy (LetterManager.instance.gameObject);
			LetterManager.instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
		else
		{
			LetterManager.instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
	}

	/// <summary>
	/// Pulls today's letters into newLetters, then stacks each one onto the incoming or outgoing
	/// pile by its type.
	/// </summary>
	public void SetupLetters () {
		List<Letter_go> letterList = GameManager.instance.GetTodayLetters ();
		foreach (Letter_go letter in letterList) {
			newLetters.Add (letter);
		}

		// Walks backwards and inserts at the front, so each pile keeps the source order with index
		// 0 on top; the height uses the pile's size after insertion, so later letters sit lower.
		for (int i = newLetters.Count -1 ; i >= 0 ; i--)  {
			Letter_go currentLetter = newLetters [i];

			if (currentLetter.type == LetterType.Incoming) {
				incomingList.Insert (0, currentLetter);

				//Place the letter Object
				currentLetter.transform.position = posIncomingLetters.position;
				currentLetter.transform.rotation = posIncomingLetters.rotation * Quaternion.Euler(0f, 
					0f, Random.Range (-angleRandomization, angleRandomization));
				// Each letter is raised by one thickness per letter already in its pile; with
				// thickness 0.01, the third letter inserted sits 0.03 above the anchor.
				currentLetter.transform.position += new Vector3(0f, letterThickness * incomingList.Count, 0f);
			}
			if (currentLetter.type == LetterType.Outcoming) {
				outcomingList.Insert (0, currentLetter);

				//Place the letter Object
				currentLetter.transform.position = posOutcomingLetters.position;
				currentLetter.transform.rotation = posOutcomingLetters.rotation * Quaternion.Euler(0f, 
					0f, Random.Range (-angleRandomization, angleRandomization));
				currentLetter.transform.position += new Vector3(0f, letterThickness * outcomingList.Count, 0f);
			}
		}
	}

	/// <summary>
	/// Takes the top of the incoming pile, or returns null when it is empty.
	/// </summary>
	public Letter_go GetLetterIncoming () {
		if (incomingList.Count > 0) {
			Letter_go getLetter = incomingList [0];
			incomingList.Remove (getLetter);
			return getLetter;
		}
		else {
			return null;
		}
	}

	public Letter_go GetLetterOutcoming () {
		if (outcomingList.Count > 0) {
			Letter_go getLetter = outcomingList [0];
			outcomingList.Remove (getLetter);
			return getLetter;
		}
		else {
			return null;
		}
	}

	//Remove Letter from internal game manager database and add it in the Garbage (kill List)
	public void RemoveLetter (Letter_go letter) {
		newLetters.Remove (letter);
		killedLetters.Add (letter);
        // Checked after each removal, so the day ends as soon as both piles are empty.
        CheckLetters();
	}

	//Clean Unused letter on the last day cycle, do it in the end for some beauty design
	public void CleanLetters () {
		// Runs before SetupLetters on the next day, so the previous day's letters are destroyed
		// only then.
		for (int i = 0 ; i < killedLetters.Count ; i++) {
			Destroy (killedLetters[i].gameObject);
		}
		killedLetters.Clear ();
	}

    /// <summary>
    /// Only the piles are tested, not newLetters, so a day starting with no letters will not end
    /// through this path.
    /// </summary>
    void CheckLetters()
    {
        if(outcomingList.Count == 0 && incomingList.Count == 0)
        {
            GameManager.instance.EndDay();
        }
    }
}
