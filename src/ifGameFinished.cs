/*
 * Only stores a preference name and a value, both as strings.
 */
using System;
using UnityEngine;

[Serializable]
public class ifGameFinished : MonoBehaviour
{
    public string PrefName;
    public string PrefValue;
}
