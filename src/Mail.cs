/*
 * Pair of letter lists split by direction, shown side by side in the Odin inspector.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Mail
{
    [HorizontalGroup]
    public List<Letter> incoming = new List<Letter>();
    [HorizontalGroup]
    public List<Letter> outcoming = new List<Letter>();
}
