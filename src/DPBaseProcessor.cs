/*
 * Base processor model with an ID, an enabled flag defaulting to true, and conversion of presets
 * to and from dictionaries.
 */
using System.Collections.Generic;
using System;

[Serializable]
public abstract class DPBaseProcessor
{
    public ProcessorIDs id { get; set; }
    public bool isEnabled { get; set; } = true;

    public abstract void loadPreset(Dictionary<string, object> dict);
    public abstract Dictionary<string, object> createPreset();
}
