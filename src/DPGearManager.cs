using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class responsible for Gears widgets holding
/// favorites, which are accessible for user.
/// </summary>
public class DPGearManager : MonoBehaviour {

    /// <summary>
    /// Items is only a holder; nothing in this class fills or reads it.
    /// </summary>
    public List<DPBaseProcessorUI>  Items = new List<DPBaseProcessorUI>();

    public static DPGearManager     inst;

    void Awake() {
        inst        = this;
        Managers.GEAR   = this;
    }

   

}
