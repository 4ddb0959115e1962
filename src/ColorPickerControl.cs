/*
 * Declares UnityEvent types carrying a Color or three floats; only the Color one is marked
 * serializable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI.Extensions;

[System.Serializable]
public class ColorChangedEvent : UnityEngine.Events.UnityEvent <Color>
{
}


public class HSVChangedEvent : UnityEngine.Events.UnityEvent <float, float, float>
{
}
