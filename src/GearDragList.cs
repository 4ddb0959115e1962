/*
 * Keeps a static list of gear icons and, when UpdateIndexNumbers is called, reorders it left to
 * right by world x position.
 */
using System.Collections.Generic;
using UnityEngine;

public class GearDragList : MonoBehaviour {        
    public static GearDragList inst;
    public List<Gear_Icon> GearObjects = new List<Gear_Icon>();

    void Awake() {
        inst = this;
    }
    public void UpdateIndexNumbers() {
        // Icons with equal x may end up in either order, since List.Sort is not stable.
        GearObjects.Sort((Gear_Icon a, Gear_Icon b) => {
                             return a._tr.position.x.CompareTo(b._tr.position.x);
                         });
    }
}
