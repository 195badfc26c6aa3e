using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


/// <summary>
/// Names the two phases of the day, day and night.
/// </summary>
public enum TimeOfDay
{
    Day = 0,
    Night = 1
}
