/*
 * Base MonoBehaviour with shorthand getters for the local and world position coordinates of _tr;
 * _tr must be assigned before any getter runs, or the getter fails.
 */
using UnityEngine;



public class DPMonoBehaviour : MonoBehaviour
{
    public Transform _tr, _go;

    //extensions to transform for efficiency
    public float _localX { get {return _tr.localPosition.x; } }
    public float _localY { get {return _tr.localPosition.y; } }
    public float _localZ { get {return _tr.localPosition.z; } }

    public float _X { get { return _tr.position.x; } }
    public float _Y { get { return _tr.position.y; } }
    public float _Z { get { return _tr.position.z; } }
}
