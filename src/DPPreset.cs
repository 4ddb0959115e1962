/*
 * A preset: an ID and its ordered list of processor models.
 */
using System.Collections.Generic;

public class DPPreset
{
    public int presetID;
    public List<DPBaseProcessor> Gears = new List<DPBaseProcessor>();
}
