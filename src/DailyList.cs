/*
 * Asset holding one day's scripted mail and events; GameManager picks one per day index.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/ListeJournaliere")]
public class DailyList : ScriptableObject
{
    public Mail mail;
    [Header("Evenements")]
    public List<GameEvent> eventList;
}
