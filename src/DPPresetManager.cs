/*
 * Keeps MAX_PRESET quick-preset slots, each a list of processor models, and stores all of them as
 * one JSON array in PlayerPrefs. Switching slots runs changePreset, then initPreset, then
 * CheckPresets. CheckPresets rebuilds every slot from the stored JSON, after which the chain
 * manager builds nodes for the chosen slot and that slot's label is highlighted. Saving runs the
 * other way: the chain's current nodes are copied into the current slot, every slot is serialized
 * back, and the chain is sent to the audio engine. Presets, currentPreset and the stored JSON are
 * the shared state, and an in-memory edit survives a slot switch only if it was saved first.
 */
using System;
using System.Collections.Generic;
using _UnityCS;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DPPresetManager : DPMonoBehaviour
{
    private string defaultPresetPath = "";
    /// <summary>
    /// Static handle set in Awake; if there is more than one instance, the last one to wake wins.
    /// </summary>
    public static DPPresetManager inst;
    public List<DPPreset> Presets;
    private string presetFolder;
    private string presetLastSessionPath;
    private string currentPresetLastSessionPath;
    public int currentPreset;
    /// <summary>
    /// Slot count. CheckPresets creates exactly this many slots, and LoadPresets uses each stored
    /// entry's position as a slot index, so the stored array may hold at most this many entries.
    /// </summary>
    public const int MAX_PRESET = 5;
    /// <summary>
    /// PlayerPrefs key of the JSON array that holds every slot.
    /// </summary>
    private string _savedPresetPlayerPref = "saved_preset";
    private float waitTime = 2f;
    public eTouchPresetBehaviour CurrentTouchBehaviour;
    private bool isTouchBegin;
    private float downTime;
    private string jaldevelFolder;
    private bool isHoldDownHandled;
    private static float timer = 0f;

    /// <summary>
    /// One label per slot, indexed by slot number; ChangeQuickPresetsWithItemId needs an entry for
    /// every index it is given.
    /// </summary>
    public List<TextMeshPro> QuickPresetsTexts;

    void Awake()
    {
        inst = this;
        Managers.PRE = this;
        // Restores the slot chosen in the last session, or 0 when none was stored. Presets stays
        // empty until Start builds it.
        currentPreset = PlayerPrefs.GetInt("last_used_quick_preset", 0);
        Presets = new List<DPPreset>();
    }

    void Start()
    {
        // Builds the slots and the chain for the index that Awake restored.
        changePreset(currentPreset);
    }

    private void CheckPresets()
    {
        // Discards every in-memory slot, so any change that SavePresets has not yet written is
        // lost here.
        Presets.Clear();
        for (int i = 0; i < MAX_PRESET; i++)
        {
            Presets.Add(new DPPreset());
        }

        LoadPresets();
    }
    void LoadPresets()
    {
        Debug.Log("LoadPresets()");

        // Used only when the key is absent: slot 0 gets four processors and the other four slots
        // start empty.
        string defaultPresetsJson = "[[{\"id\":0,\"isEnabled\":true,\"preAmp\":49.4604836,\"bass\":49.5205956,\"mid\":50.35367,\"treble\":49.4326935,\"master\":49.41153},{\"id\":13,\"isEnabled\":true,\"delayTime\":54.84535,\"mix\":34.0652733,\"feedback\":44.4416161},{\"id\":38,\"isEnabled\":true,\"gain\":50.0},{\"id\":63,\"isEnabled\":true}],[],[],[],[]]";

        string pFile = PlayerPrefs.GetString(_savedPresetPlayerPref, defaultPresetsJson);

        Debug.Log("pFile: " + pFile);

        // An empty stored string loads nothing and leaves all slots empty.
        if (!string.IsNullOrEmpty(pFile))
        {
            List<ListDict> presetList = JsonConvert.DeserializeObject<List<ListDict>>(pFile);
            if (presetList.Count > 0)
            {
                presetList._Each(q =>
                {
                    // The outer entry's position picks the slot, so the Nth array in the JSON
                    // fills slot N.
                    int indexOfq = presetList.IndexOf(q);
                    q._Each(g =>
                    {
                        // Json.NET gives whole numbers in object-typed values as long, hence the
                        // conversion before the enum cast.
                        int id = Convert.ToInt32(g["id"]);
                        var gear = getGearById((ProcessorIDs) id);
                        // The fresh model fills its own values from the stored dictionary before
                        // it joins the slot.
                        gear.loadPreset(g);
                        Presets[indexOfq].Gears.Add(gear);
                    });
                });
            }
        }
        else
        {
            Debug.Log("Preset file not found!");
        }
        // Runs after every load, including loads where nothing was read.
        Managers.AUM.SendCurrentChainToEngineOverIpc();
    }

    public void SavePresets()
    {        
        // Each slot, empty ones included, becomes one inner array, so slot positions survive the
        // round trip through LoadPresets.
        List<ListDict> presetList = new List<ListDict>();

        for (int i = 0; i < Presets.Count; i++)
        {
            DPPreset p = Presets[i];
            ListDict gList = new ListDict();
            p.Gears._Each(g =>
            {
                Dictionary<string, object> gDict = g.createPreset();
                gList.Add(gDict);
            });
            presetList.Add(gList);
        }
        
        string output = JsonConvert.SerializeObject(presetList);
        
        // Only sets the pref; the PlayerPrefs.Save call in changePreset writes pending prefs to
        // disk.
        PlayerPrefs.SetString(_savedPresetPlayerPref, output);
    }

    private void PersistPresetWithPresetId(int savingIndex)
    {
        Debug.Log($"saving index: {savingIndex}");

        // The chain's nodes, in their list order, become the slot's new contents.
        var gearList = Managers.CHM.Nodes;
        Debug.Log($"nodex count: {gearList.Count}");

        if (Presets.Count > 0)
        {
            Presets[savingIndex] = new DPPreset();
        }

        for (int i = 0; i < gearList.Count; i++)
        {
            // The slot holds the nodes' own model objects rather than copies, so later edits on a
            // node also change the slot until the next reload.
            Presets[savingIndex].Gears.Add(gearList[i].gearViewProcessor.baseModel);
        }

        Debug.Log("Preset Saved");

        SavePresets();
    }
    
    public void OnChangePreset(tk2dUIItem item)
    {
        // The slot index comes from the GameObject name, so each quick-preset button must be named
        // with its index, e.g. "3"; any other name makes int.Parse throw.
        int indexOfSelectedPreset = int.Parse(item.gameObject.name);

        if (indexOfSelectedPreset != currentPreset)
        {
            changePreset(indexOfSelectedPreset);
        }

        // Runs even when the slot did not change. After a switch, it writes back the chain that
        // was just built from that slot.
        SaveCurrentPreset();
    }

    public void changePreset(int index)
    {
        Managers.CHM.resetChainScrollableAreaContentParent();
        initPreset(index);
        // The index is stored and flushed only after the slot has been built.
        PlayerPrefs.SetInt("last_used_quick_preset", index);
        PlayerPrefs.Save();
    }

    public void initPreset(int presetIndex)
    {
        // Reloads every slot from PlayerPrefs before the chain manager builds nodes for
        // presetIndex.
        CheckPresets();
        
        Managers.CHM.GenerateChainGearNodes(presetIndex);
        ChangeQuickPresetsWithItemId(presetIndex);
        // currentPreset is updated only after the nodes and the label are set.
        currentPreset = presetIndex;

        // An empty slot activates no processor.
        if (Presets[presetIndex].Gears.Count>0)
        {
            Managers.CHM.ActivateFirstProcessorFromList();
        }
    }


    /// <summary>
    /// Writes the in-memory slots only; unlike SaveCurrentPreset, it does not first copy the
    /// chain's nodes into the current slot.
    /// </summary>
    public void onSavePreset(UnityEngine.UI.Button item)
    {
        Debug.Log("SavePresetonSavePreset");
        SavePresets();
    }

    public void ChangeQuickPresetsWithItemId(int id)
    {
        // Resets only the first label found in the selected colour, which relies on at most one
        // being selected. Example: label 2 selected, id 4: label 2 goes back to the unselected
        // colour and label 4 takes the selected one.
        for (int i = 0; i < QuickPresetsTexts.Count; i++)
        {
            if (QuickPresetsTexts[i].color == Managers.COLORS.UI_PRESET_SELECTED_COLOR)
            {
                QuickPresetsTexts[i].color = Managers.COLORS.UI_PRESET_NOTSELECTED_COLOR;
                break;
            }
        }

        QuickPresetsTexts[id].color = Managers.COLORS.UI_PRESET_SELECTED_COLOR;
    }

    public void onTriggerPreset(tk2dUIItem item)
    {
        // Marks the touch as a click, then takes the shared change-and-save path.
        CurrentTouchBehaviour = eTouchPresetBehaviour.Click;
        OnChangePreset(item);
    }

    public void addItemToCurrentPreset(DPBaseProcessor processor)
    {
        Presets[currentPreset].Gears.Add(processor);
        // SaveCurrentPreset rebuilds this slot from the chain's nodes, so what gets stored is the
        // node list at that moment, not this list.
        SaveCurrentPreset();
    }

    public void removeItemFromCurrentPreset(int index)
    {
        // Changes memory only; the next CheckPresets reload restores the stored slot unless
        // something saves first.
        Presets[currentPreset].Gears.RemoveAt(index);
    }

    public void SaveCurrentPreset()
    {
        MonoBehaviour.print("SaveCurrentPreset");
        var savingPresetIndex = currentPreset;
        // Copies the chain into the current slot and writes every slot to PlayerPrefs.
        PersistPresetWithPresetId(savingPresetIndex);

        if (Presets.Count > 0)
        {
            getChainConfig();
            // The send happens inside the log argument, so removing this log line would also drop
            // the send to the engine.
            Debug.Log("SendChainToEngineOverIpc " + Managers.AUM.SendCurrentChainToEngineOverIpc());
        }
    }

    public string getChainConfig()
    {
        // Builds the same JSON shape as one inner array of the SavePresets output, but for the
        // current slot only.
        DPPreset preset = Presets[currentPreset];
        ListDict gList = new ListDict();
        preset.Gears._Each(g =>
        {
            Dictionary<string, object> gDict = g.createPreset();
            gList.Add(gDict);
        });
        
        return  JsonConvert.SerializeObject(gList);
    }

    public DPBaseProcessor getGearById(ProcessorIDs id)
    {
        // Maps a stored id to a new model with default values; any id without a case gives null.
        switch (id)
        {
            case ProcessorIDs.ID_STOCKAMP:
                return new Gear_AmpStockModel();

            case ProcessorIDs.ID_EQUALIZER:
                return new Gear_EqualizerPedalModel();

            case ProcessorIDs.ID_REVERB:
                return new Gear_ReverbPedalModel();

            case ProcessorIDs.ID_DELAY:
                return new Gear_DelayPedalModel();

            case ProcessorIDs.ID_OVERDRIVE:
                return new Gear_OverdrivePedalModel();

            case ProcessorIDs.ID_DR_MUFF:
                return new Gear_DrMuffPedalModel();

            case ProcessorIDs.ID_CHORUS:
                return new Gear_ChorusPedalModel();

            // ID_METAL_AMP and ID_METALHEAD build the same model, as do ID_COMBO_AMP and
            // ID_AND_AMP_2 below.
            case ProcessorIDs.ID_METAL_AMP:
                return new Gear_MetalHeadPedalModel();

            case ProcessorIDs.ID_NOISEGATE:
                return new Gear_NoiseGatePedalModel();

            case ProcessorIDs.ID_FULL_BLAST:
                return new Gear_FullblastPedalModel();

            case ProcessorIDs.ID_BRARALIN_AMP:
                return new Gear_AmpBRARALINModel();

            case ProcessorIDs.ID_CRAFTER:
                return new Gear_AmpCrafterModel();

            case ProcessorIDs.ID_ROADS:
                return new Gear_RoadsPedalModel();

            case ProcessorIDs.ID_PHASE_SHIFTER:
                return new Gear_PhaseShifterPedalModel();

            case ProcessorIDs.ID_FLANGUM_X:
                return new Gear_FlangumXPedalModel();

            case ProcessorIDs.ID_DIZZY_LOBSTER:
                return new Gear_DizzyLobsterModel();

            case ProcessorIDs.ID_METALHEAD:
                return new Gear_MetalHeadPedalModel();

            case ProcessorIDs.ID_COMBO_AMP:
            case ProcessorIDs.ID_AND_AMP_2:
                return new Gear_AmpDSTModel();

            case ProcessorIDs.ID_TAPE_DELAY:
                return new Gear_TapeDelayPedalModel();

            case ProcessorIDs.ID_AUTO_WAH:
                return new Gear_AutoWahPedalModel();

            case ProcessorIDs.ID_COMPRESSOR:
                return new Gear_CompressorPedalModel();

            case ProcessorIDs.ID_JCM_800:
                return new Gear_AmpJCM800Model();

            case ProcessorIDs.ID_SVT_AMP:
                return new Gear_AmpSVTModel();

            case ProcessorIDs.ID_P5550_AMP:
                return new Gear_AmpP5550Model();

            case ProcessorIDs.ID_OD808:
                return new Gear_OD808PedalModel();

            case ProcessorIDs.ID_SINGLE_LOOPER:
                return new Gear_SingleLooperPedalModel();

            case ProcessorIDs.ID_RECTO_AMP:
                return new Gear_AmpRectoModel();

            case ProcessorIDs.ID_OCTAVER:
                return new Gear_OctaverPedalModel();

            case ProcessorIDs.ID_PITCH_SHIFTER:
                return new Gear_PitchShifterPedalModel();

            case ProcessorIDs.ID_VOX_AMP:
                return new Gear_AmpFoxModel();

            case ProcessorIDs.ID_MARSHALLJTM45_AMP:
                return new Gear_AmpJTM45Model();

            case ProcessorIDs.ID_FENDERBASSMAN_AMP:
                return new Gear_AmpBassboyModel();

            case ProcessorIDs.ID_SUSTAINER:
                return new Gear_SustainerPedalModel();

            case ProcessorIDs.ID_ACOUSTIC:
                return new Gear_AmpAcousticModel();

            case ProcessorIDs.ID_SLO100:
                return new Gear_AmpSLO100Model();

            case ProcessorIDs.ID_TANGERINE:
                return new Gear_AmpTangerineModel();

            case ProcessorIDs.ID_WAPI:
                return new Gear_AmpWapiModel();

            case ProcessorIDs.ID_CAB_STOCK:
                return new Gear_CabinetStockModel();

            case ProcessorIDs.ID_CAB_CRAFTER:
                return new Gear_CabinetCrafterModel();

            case ProcessorIDs.ID_CAB_FIREBALL:
                return new Gear_CabinetBRARALINModel();

            case ProcessorIDs.ID_CAB_VOX:
                return new Gear_CabinetFoxModel();

            case ProcessorIDs.ID_CAB_JCM800:
                return new Gear_CabinetJCM800Model();

            case ProcessorIDs.ID_CAB_P5550:
                return new Gear_CabinetP5550Model();

            case ProcessorIDs.ID_CAB_RECTO:
                return new Gear_CabinetRectoModel();

            case ProcessorIDs.ID_CAB_AMPEGSVT2:
                return new Gear_CabinetSVTModel();

            case ProcessorIDs.ID_CAB_INVADER:
                return new Gear_CabinetDSTModel();

            case ProcessorIDs.ID_CAB_JTM45:
                return new Gear_CabinetJTM45Model();

            case ProcessorIDs.ID_CAB_FENDERBASSMAN:
                return new Gear_CabinetBassboyModel();

            case ProcessorIDs.ID_CAB_ACOUSTIC:
                return new Gear_CabinetAcousticModel();

            case ProcessorIDs.ID_CAB_TANGERINE:
                return new Gear_CabinetTangerineModel();

            case ProcessorIDs.ID_CAB_SLO100:
                return new Gear_CabinetSLO100Model();

            case ProcessorIDs.ID_CAB_WAPI:
                return new Gear_CabinetWapiModel();
        }

        return null;
    }
}
