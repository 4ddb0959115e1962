// The one scene the scripts expect, built in code as the Unity player would load it: every manager,
// each gear panel and chain icon as a prefab, the windows, texts, dropdowns and buttons that the
// managers' fields name, each button wired to the handler the scene calls. Art and sounds are
// blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds the whole game scene in code. Build creates every manager object, fills the fields the
/// managers read with new child objects, and wires each button, toggle and dropdown to a handler by
/// method name. It makes one gear panel and one chain icon for each concrete DPBaseProcessorUI type
/// under an inactive Prefabs holder. Each panel and icon pair sits at the same index in the chain
/// manager's two lists, and the panels are laid out again as backstage store items grouped by
/// section. The helpers Obj, Child, Collider, Item and UIButton do all object creation, so parent,
/// position and active state are set the same way everywhere. Everything is created between
/// Scene.BeginLoad and Scene.EndLoad; only the item container is sized after the load ends.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// The Unity camera that Build makes, on the same object as the tk2dCamera; each call to Build
    /// replaces it.
    /// </summary>
    public static Camera UICamera;

    /// <summary>
    /// Parenting uses worldPositionStays false, and the position is set after parenting, so x, y
    /// and z are offsets from the parent rather than world coordinates.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>
    /// Children always start at z 0 in their parent; callers that need depth move the transform
    /// afterwards, as the shift and reset buttons do.
    /// </summary>
    static T Child<T>(string name, Transform parent, float x = 0, float y = 0, bool active = true) where T : Component
    {
        return Add<T>(Obj(name, parent, x, y, 0, active));
    }

    /// <summary>
    /// A SpriteRenderer on a new child at the parent's origin, with no sprite assigned.
    /// </summary>
    static SpriteRenderer Sprite(string name, Transform parent, bool active = true) { return Child<SpriteRenderer>(name, parent, 0, 0, active); }

    /// <summary>
    /// Width and height are in the object's local units and the depth is always 1; only the trash
    /// zone below is made as a trigger.
    /// </summary>
    static BoxCollider Collider(GameObject go, float w = 1, float h = 1, bool trigger = false)
    {
        var c = Add<BoxCollider>(go);
        c.size = new Vector3(w, h, 1);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>Makes the object a 2D Toolkit button: its click goes to a method of the target, with the item as argument.</summary>
    static tk2dUIItem Clickable(GameObject go, Component target, string method, int index = 0)
    {
        var item = Add<tk2dUIItem>(go);
        item.sendMessageTarget = target.gameObject;
        item.SendMessageOnClickMethodName = method;
        // IndexID lets one handler serve many buttons: quick preset slots pass their slot number,
        // backstage sections their enum value, virtual guitarist types 0 to 3 and how-to close
        // buttons their view.
        item.IndexID = index;
        return item;
    }

    /// <summary>A 2D Toolkit button of its own, with a collider to press.</summary>
    static tk2dUIItem Item(string name, Transform parent, Component target, string method, int index = 0, bool active = true)
    {
        var go = Obj(name, parent, 0, 0, 0, active);
        // The default 1 by 1 box is the area that takes the press.
        Collider(go);
        return Clickable(go, target, method, index);
    }

    /// <summary>A row of buttons at the height y, each named after the target's handler it calls.</summary>
    static void Row(Component target, Transform parent, float y, IEnumerable<string> methods)
    {
        // Buttons start at x -3.6 and step 1.2 to the right, so two handlers sit at -3.6 and -2.4
        // and a third at -1.2; each object is named after its handler.
        float x = -3.6f;
        foreach (var m in methods) { Item(m, parent, target, m).transform.localPosition = new Vector3(x, y, 0); x += 1.2f; }
    }

    /// <summary>A window's background: a collider over the screen just behind its own controls, covering what lies behind.</summary>
    static void Backdrop(GameObject window) { Collider(Obj("Backdrop", window.transform, 0, 0, 1), 18, 10); }

    /// <summary>The pedals of each backstage section, by panel name; amps and cabinets go by their prefix.</summary>
    static readonly string[] SectionPedals = { "", "", "DrMuff FullBlast MetalHead OD808 Overdrive", "Reverb Roads", "Delay TapeDelay",
        "AutoWah Chorus DizzyLobster FlangumX PhaseShifter", "Equalizer5Band", "Compressor NoiseGate Sustainer", "Octaver PitchShifter", "SingleLooper" };

    /// <summary>
    /// Amps and cabinets are picked by type-name prefix first. Any other panel loses its Gear_ and
    /// Pedal parts and is looked up in SectionPedals, and the index found is cast straight to the
    /// enum, so the list order must follow eBackstageSection. Gear_DelayPedal becomes Delay, found
    /// in entry 4; a name found in no entry gives -1.
    /// </summary>
    static eBackstageSection SectionOf(Type panel)
    {
        if (panel.Name.StartsWith("Gear_Amp")) return eBackstageSection.Amplifiers;
        if (panel.Name.StartsWith("Gear_Cabinet")) return eBackstageSection.Cabinets;
        var name = panel.Name.Replace("Gear_", "").Replace("Pedal", "");
        // Splitting on spaces matches whole words only, so Delay does not match TapeDelay.
        return (eBackstageSection)Array.FindIndex(SectionPedals, l => l.Split(' ').Contains(name));
    }

    /// <summary>Points the panel-style transform shortcuts at the object itself.</summary>
    static T Own<T>(T c) where T : DPMonoBehaviour
    {
        // Both shortcuts get the object's own transform; each DPMonoBehaviour in Build that uses
        // them passes through here right after AddComponent.
        c._tr = c._go = c.transform;
        return c;
    }

    static Button UIButton(string name, Transform parent, Component target = null, string method = null, bool active = true)
    {
        var b = Child<Button>(name, parent, 0, 0, active);
        // The listener is stored on the click event by method name; with no target the button gets
        // no listener, as the settings close button shows.
        if (target != null) b.onClick.AddPersistentListener(target, method);
        return b;
    }

    static IEnumerable<Type> PanelTypes()
    {
        // Only concrete subclasses of DPBaseProcessorUI that are not icons count as panels.
        // Sorting by name fixes the order, so the panel and icon lists built from it line up and
        // come out the same on every build.
        return typeof(DPBaseProcessorUI).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(DPBaseProcessorUI)) && !typeof(DPBaseIcon).IsAssignableFrom(t) && !t.IsAbstract)
            .OrderBy(t => t.Name);
    }

    /// <summary>The processor id of each panel: the id its preset model carries.</summary>
    static ProcessorIDs IdOf(Type panel)
    {
        // Creates an instance of the panel's public model field type with its parameterless
        // constructor and reads its id. A panel type without that field makes GetField return
        // null, and this line throws.
        return ((DPBaseProcessor)Activator.CreateInstance(panel.GetField("model").FieldType)).id;
    }

    /// <summary>A gear panel prefab with its controls as child objects.</summary>
    static DPBaseProcessorUI Panel(Type type, Transform parent)
    {
        // The prefab is named after the panel type, which is also the key into
        // ControlIndexes.ByPanel.
        var go = Obj(type.Name, parent);
        var panel = Own((DPBaseProcessorUI)go.AddComponent(type));
        panel.ProcessorID = IdOf(type);
        // A panel missing from that table leaves indexes null, and its controllers keep their
        // default controllerEnumIndex.
        ControlIndexes.ByPanel.TryGetValue(type.Name, out var indexes);
        // Controllers spread from x -4 in steps of 1.2, in the order reflection returns the
        // fields: the first at -4, the second at -2.8, the fifth at 0.8.
        float x = -4;
        foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Only public fields typed as a BaseProcessorController get a child, which carries the
            // field's exact controller type and is named after the field.
            if (!typeof(BaseProcessorController).IsAssignableFrom(f.FieldType)) continue;
            var ctl = (BaseProcessorController)Obj(f.Name, go.transform, x, 0).AddComponent(f.FieldType);
            x += 1.2f;
            Collider(ctl.gameObject, 1, 1);
            ctl.activeBgSpriteRenderer = Sprite("activeBg", ctl.transform);
            if (indexes != null && indexes.TryGetValue(f.Name, out var index)) ctl.controllerEnumIndex = index;
            // Each controller kind gets the parts its code reads; other kinds keep only the
            // collider and active background.
            switch (ctl)
            {
                case DPKnobController k: k.handle = Obj("handle", ctl.transform).transform; break;
                case DPSliderController s:
                    s.handle = Obj("handle", ctl.transform).transform;
                    s.progressBarHighlight = Child<tk2dClippedSprite>("progress", ctl.transform);
                    break;
                case DPOnOffController o:
                    o.onSprite = Sprite("on", ctl.transform);
                    o.offSprite = Sprite("off", ctl.transform);
                    // The switch object is itself the button, sending its click to
                    // OnChangeOffClick on the same controller.
                    Clickable(ctl.gameObject, ctl, "OnChangeOffClick");
                    break;
                case DPShiftController sh:
                    // Shift values run from -12 to 12. Each arrow is its own button with its
                    // sprite on it, placed 0.6 above or below the controller and 0.1 nearer the
                    // camera.
                    sh.minShiftValue = -12; sh.maxShiftValue = 12;
                    sh.upActiveSprite = Sprite("up", Item("ShiftUp", ctl.transform, sh, "OnShiftUp").transform);
                    sh.downActiveSprite = Sprite("down", Item("ShiftDown", ctl.transform, sh, "ONShiftDown").transform);
                    // The sprite's parent is the button object made by Item, so moving the parent
                    // moves the button and its sprite together.
                    sh.upActiveSprite.transform.parent.localPosition = new Vector3(0, 0.6f, -0.1f);
                    sh.downActiveSprite.transform.parent.localPosition = new Vector3(0, -0.6f, -0.1f);
                    sh.tmShiftValue = Child<TextMeshPro>("shiftValue", ctl.transform);
                    sh.tmMixKnobValue = Child<TextMeshPro>("mixValue", ctl.transform);
                    break;
                case DPStateSwitchController st:
                    // One state sprite for each eLooperStates name, in the order Enum.GetNames
                    // returns them, which is sorted by value.
                    st.ListOfStateSprites = Enum.GetNames(typeof(eLooperStates)).Select(n => Sprite("state" + n, ctl.transform)).ToList();
                    // The counter and its background start hidden, with the counter text already
                    // set to 3.
                    st.counterText = Child<TextMeshPro>("counter", ctl.transform, 0, 0, false);
                    st.counterText.text = "3";
                    st.counterBG = Sprite("counterBG", ctl.transform, false);
                    // The controller takes the main click; a Reset button sits 0.6 below it and
                    // 0.1 nearer the camera.
                    Clickable(st.gameObject, st, "onStateSwitchButtonClicked");
                    Item("Reset", ctl.transform, st, "onResetClicked").transform.localPosition = new Vector3(0, -0.6f, -0.1f);
                    break;
            }
            // The controller goes into the panel's field only after all its parts are made.
            f.SetValue(panel, ctl);
        }
        // Then each public SpriteRenderer field of the panel gets a child sprite named after the
        // field.
        foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(SpriteRenderer)))
            f.SetValue(panel, Sprite(f.Name, go.transform));
        return panel;
    }

    /// <summary>
    /// The icon for one processor has its SpriteRenderer on the icon object itself, a 0.9 by 0.9
    /// collider and an ActiveBG child sprite.
    /// </summary>
    static Gear_Icon Icon(ProcessorIDs id, Transform parent)
    {
        var go = Obj("Icon_" + id, parent, 0, 0);
        Add<SpriteRenderer>(go);
        Collider(go, 0.9f, 0.9f);
        var icon = Own(Add<Gear_Icon>(go));
        icon.ProcessorID = id;
        icon.ActiveBG = Sprite("ActiveBG", go.transform);
        return icon;
    }

    /// <summary>
    /// Red rises by 1/32 per index, green falls by the same step, and blue steps by 7/32 wrapping
    /// at 1. For i = 5 this gives (0.156, 0.844, 0.094), since 35 % 32 = 3.
    /// </summary>
    static Color C(int i) { return new Color(i / 32f, 1f - i / 32f, (i * 7 % 32) / 32f, 1f); }

    /// <summary>Builds the scene and wakes it, as a scene load does; the first frame runs Start.</summary>
    public static void Build()
    {
        // Each build resets the scene and rereads PlayerPrefs before anything is made. The screen
        // is fixed at 1280 by 720, and BeginLoad opens the load that EndLoad closes at the end.
        Scene.Reset();
        PlayerPrefs.Reload();
        Screen.width = 1280; Screen.height = 720;
        Scene.BeginLoad();

        // Holds the prefabs: inactive, so they receive no messages; their clones do.
        var prefabs = Obj("Prefabs", null, 0, 0, 0, false);

        var utils = Add<DPUtils>(Obj("DPUtils"));
        utils.initialAmpScaleForMac = 1f;
        var colors = Add<DPUIColors>(Obj("DPUIColors"));
        int ci = 0;
        // Each public Color field of DPUIColors gets C of a running counter; red differs for every
        // index, so no two fields share a colour.
        foreach (var f in typeof(DPUIColors).GetFields().Where(f => f.FieldType == typeof(Color))) f.SetValue(colors, C(ci++));

        // The camera sits at z -100 facing +z, so a lower z is nearer to it. Windows at -10 to -30
        // therefore cover the main view at 0.
        var camGo = Obj("UICamera", null, 0, 0, -100);
        // Camera.main finds the camera by this tag.
        camGo.tag = "MainCamera";
        UICamera = Add<Camera>(camGo);
        var tkCam = Add<tk2dCamera>(camGo);

        var dpm = Add<DPManager>(Obj("DPManager"));
        // DPManager is given the tk2dCamera, not the Unity Camera component.
        dpm.UICamera = tkCam;
        dpm.productVersion = "1.0.0"; dpm.windowsVersion = "1.0.0"; dpm.macVersion = "1.0.0";

        Add<DPAudioManager>(Obj("DPAudioManager"));
        Add<DPCommunicationManager>(Obj("DPCommunicationManager"));

        // Views
        var viewMgr = Add<DPViewManager>(Obj("DPViewManager"));
        // The popup lives under the inactive Prefabs holder. Its window starts hidden with a
        // backdrop, and its button text sits under the action button.
        var popup = Add<DPPopup>(Obj("Popup", prefabs.transform));
        popup.popupWindow = Obj("popupWindow", popup.transform, 0, 0, 0, false);
        Backdrop(popup.popupWindow);
        popup.popupPanel = Obj("popupPanel", popup.popupWindow.transform);
        popup.actionButton = UIButton("actionButton", popup.popupPanel.transform);
        popup.popupTitle = Child<Text>("title", popup.popupPanel.transform);
        popup.popupMessage = Child<Text>("message", popup.popupPanel.transform);
        popup.popupButtonText = Child<Text>("buttonText", popup.actionButton.transform);
        viewMgr.popup = popup;
        viewMgr.popupsList = new List<GameObject>();

        var window = Obj("Window");
        // Window holds the full-screen windows and MainView the main controls; both are active
        // roots.
        var main = Obj("MainView", window.transform);

        // Presets and quick preset slots
        var presetMgr = Own(Add<DPPresetManager>(Obj("DPPresetManager")));
        var quick = Add<QuickPresetController>(Obj("QuickPresetController"));
        var quickHolder = Obj("QuickPresets", main.transform, -6, 4.5f);
        presetMgr.QuickPresetsTexts = new List<TextMeshPro>();
        // Makes one slot per preset up to MAX_PRESET, from x -6 in steps of 1.2. Each slot passes
        // its zero-based number to OnTriggerPreset, while its label is one-based, so slot 0 reads
        // P1.
        for (int i = 0; i < DPPresetManager.MAX_PRESET; i++)
        {
            var item = Item(i.ToString(), quickHolder.transform, quick, "OnTriggerPreset", i);
            item.transform.localPosition = new Vector3(i * 1.2f, 0, 0);
            presetMgr.QuickPresetsTexts.Add(Child<TextMeshPro>("label", item.transform));
            presetMgr.QuickPresetsTexts[i].text = "P" + (i + 1);
        }

        // Chain, its icons and the gear panels
        var removeView = Obj("ChainRemoveView", main.transform, 0, -2, 0, false);
        var removeTrigger = Add<RemoveTriggerController>(Obj("RemoveTriggerController", main.transform));
        removeTrigger.chainRemoveView = removeView;
        removeTrigger.removeTriggerBG = Sprite("removeBG", removeView.transform);
        removeTrigger.trashOnSpriteRenderer = Sprite("trashOn", removeView.transform);
        removeTrigger.trashOffSpriteRenderer = Sprite("trashOff", removeView.transform);
        // The remove view starts hidden. The trash zone is a 6 by 2 trigger at the same spot, y
        // -2, and carries the detection controller.
        var trash = Obj("RemoveZone", main.transform, 0, -2);
        Collider(trash, 6, 2, true);
        removeTrigger.removeDetectionController = Add<RemoveDetectionController>(trash);

        // The chain strip sits at (-4, 3.5), 3 nearer the camera than the main view. It scrolls on
        // X only, without the scroll wheel, and the scroll helper's threshold is 5 chain items.
        var scrollArea = Obj("ScrollableArea_Horizontal", main.transform, -4, 3.5f, -3);
        var chainContent = Obj("Content", scrollArea.transform);
        var chainContainer = Obj("ChainContainer", chainContent.transform);
        var chainScroll = Add<tk2dUIScrollableArea>(scrollArea);
        chainScroll.scrollAxes = tk2dUIScrollableArea.Axes.XAxis;
        chainScroll.contentContainer = chainContent.transform;
        chainScroll.allowScrollWheel = false;
        // The chain scrollbar starts hidden.
        var chainScrollbar = Child<tk2dUIScrollbar>("Scrollbar", scrollArea.transform, 0, 0, false);
        Add<ScrollAreaHelper>(Obj("ScrollAreaHelper")).minChainSizeForScrollable = 5;

        var chain = Add<DPChainManager>(Obj("DPChainManager"));
        chain.Window = Obj("GearWindow", main.transform, 0, -1);
        chain.quickPresetsHolder = quickHolder;
        chain.TOP_VIEW = Obj("TopView", main.transform).transform;
        chain.chainScrollableAreaContent = chainContent.transform;
        chain.ChainViewScrollableAreaContainer = chainContainer.transform;
        chain.UICam = UICamera;
        chain.removeTriggerController = removeTrigger;
        chain.Tk2dUIScrollableAreaChainView = chainScroll;
        chain.Tk2dUIScrollbarChainView = chainScrollbar;
        // Every list the chain manager fills starts empty here.
        chain.chainGearPrefabsCreated = new List<Gear_Icon>();
        chain.createdGearList = new List<DPBaseProcessorUI>();
        chain.activatedGearList = new List<DPBaseProcessorUI>();
        chain.chainGearPrefabs = new List<Gear_Icon>();
        chain.GearUIPrefabs = new List<DPBaseProcessorUI>();
        // Each panel and its icon are added in the same step, so index k of GearUIPrefabs and of
        // chainGearPrefabs holds the same processor id.
        foreach (var t in PanelTypes())
        {
            var panel = Panel(t, prefabs.transform);
            chain.GearUIPrefabs.Add(panel);
            chain.chainGearPrefabs.Add(Icon(panel.ProcessorID, prefabs.transform));
        }
        Add<DPGearManager>(Obj("DPGearManager"));

        // Backstage (gear store)
        var backstage = Own(Add<DPBackstageManager>(Obj("DPBackstageManager")));
        // The store window starts hidden at z -10. It is also the view manager's backstage window
        // and its first active view reference.
        var bsWindow = Obj("BackstageWindow", window.transform, 0, 0, -10, false);
        Backdrop(bsWindow);
        Item("CloseButton", bsWindow.transform, backstage, "closeBackStageView").transform.localPosition = new Vector3(7.5f, 4.3f, 0);
        backstage.backstageWindowGo = bsWindow;
        viewMgr.backstageViewWindowGo = bsWindow;
        viewMgr.activeViewReferenceGo = bsWindow;
        backstage.selectedSectionIcon = Obj("SelectedSectionIcon", bsWindow.transform).transform;
        backstage.tmRightTopSectionTitle = Child<TextMeshPro>("SectionTitle", bsWindow.transform);
        backstage.tmSectionTextList = new List<TextMeshPro>();
        backstage.SectionSelectionButtonsTrList = new List<Transform>();
        var sections = Obj("Sections", bsWindow.transform, -7, 4);
        foreach (eBackstageSection s in Enum.GetValues(typeof(eBackstageSection)))
        {
            // One button per section in enum order, each passing the section's value and stacked
            // downward 0.8 apart; the label shows the enum name.
            var b = Item("Section_" + s, sections.transform, backstage, "OnSelectBackstageSection", (int)s);
            b.transform.localPosition = new Vector3(0, -(int)s * 0.8f, 0);
            backstage.SectionSelectionButtonsTrList.Add(b.transform);
            var text = Child<TextMeshPro>("text", b.transform);
            text.text = s.ToString();
            backstage.tmSectionTextList.Add(text);
        }
        var bsScroll = Obj("ScrollableArea_Vertical", bsWindow.transform);
        var bsContent = Obj("Content", bsScroll.transform);
        backstage.ScrollableAreaContentTransform = bsContent.transform;
        backstage.ScrollableAreaVertical = Add<tk2dUIScrollableArea>(bsScroll);
        backstage.ScrollableAreaVertical.contentContainer = bsContent.transform;
        backstage.ScrollableAreaVertical.VisibleAreaLength = 10;
        backstage.ScrollableAreaVertical.ContentLength = 136;
        backstage.BackstageItems = new List<BackstageItem>();
        // A section's gear in rows of five, on screen when the section is scrolled to; the sections
        // lie 4.5 apart for every two gears, as the section scroll positions expect.
        float start = 0;
        // Groups are ordered by section value; inside a group the panels keep their name order
        // from GearUIPrefabs.
        foreach (var section in chain.GearUIPrefabs.GroupBy(p => SectionOf(p.GetType())).OrderBy(g => g.Key))
        {
            int n = 0;
            foreach (var panel in section)
            {
                var id = panel.ProcessorID;
                // Item n goes to column n % 5 at x -4.5 + 2.6 per column, and to row n / 5, 2.5
                // lower per row. The x argument is read before n++ runs. For n = 6 the item lands
                // at x -1.9, y 2.5 - start - 2.5.
                var go = Obj("Backstage_" + id, bsContent.transform, -4.5f + 2.6f * (n % 5), 2.5f - start - 2.5f * (n++ / 5));
                var item = Own(Add<BackstageItem>(go));
                item.processorID = id;
                // Play and stop preview share one spot, with stop hidden at first. Unlock starts
                // hidden 0.1 in front of Add at the same spot, and the Added marker there starts
                // hidden too.
                item.playPreviewButton = Item("PlayPreview", go.transform, item, "OnPlayPreviewButtonClick").gameObject;
                item.stopPreviewButton = Item("StopPreview", go.transform, item, "OnStopPreviewButtonClick", 0, false).gameObject;
                item.playPreviewButton.transform.localPosition = item.stopPreviewButton.transform.localPosition = new Vector3(-0.6f, 0, 0);
                item.unlockButton = Item("Unlock", go.transform, item, "OnUnlockButtonClick", 0, false).gameObject;
                item.unlockButton.transform.localPosition = new Vector3(0.6f, 0, -0.1f);
                item.addButton = Item("Add", go.transform, item, "OnAddItemToChainButtonClick").gameObject;
                item.addButton.transform.localPosition = new Vector3(0.6f, 0, 0);
                item.addedButton = Obj("Added", go.transform, 0.6f, 0, 0, false);
                item.audioSource = Add<AudioSource>(go);
                // The clip has 4410 samples per channel at 44100 Hz, which is 0.1 second. It is
                // stereo and not streamed.
                item.audioSource.clip = AudioClip.Create("preview_" + id, 4410, 2, 44100, false);
                backstage.BackstageItems.Add(item);
            }
            // After the loop n is the section's item count, so start grows by 4.5 for each pair,
            // rounded up. Three gears give (3 + 1) / 2 = 2 pairs, which adds 9.
            start += 4.5f * ((n + 1) / 2);
        }
        // The chain's add button opens the store through the backstage manager.
        chain.addChainItemButton = Item("AddChainItemButton", main.transform, backstage, "OnBackStageOpenView").gameObject;
        chain.addChainItemButton.transform.localPosition = new Vector3(5.5f, 4.4f, 0);

        // Intro and onboarding
        var intro = Own(Add<DPIntroManager>(Obj("DPIntroManager")));
        // The intro objects form their own root at z -50, in front of every window. They include
        // four extra sprites, and each step lasts 0.1.
        var introParent = Obj("IntroObjects", null, 0, 0, -50);
        intro.parentOfIntroObjects = introParent;
        intro.IntroBG = Sprite("IntroBG", introParent.transform);
        intro.introLogo = Sprite("IntroLogo", introParent.transform);
        intro.DpIntroManSpriteRenderers = Enumerable.Range(0, 4).Select(i => Sprite("IntroSprite" + i, introParent.transform)).ToList();
        intro.mainCamera = UICamera;
        intro.durationOfSteps = 0.1f;
        // Onboarding is a root that starts hidden at z 2. Its pager starts hidden inside the main
        // onboarding view and holds the ImReady button, four snap pages, three answer buttons and
        // three genre toggles, each toggle with a Gradient.
        var onboarding = Obj("Onboarding", null, 0, 0, 2, false);
        intro.onboardingView = onboarding;
        var ob = Add<OnboardingViewController>(onboarding);
        ob.introView = Obj("IntroView", onboarding.transform);
        ob.mainOnboardingView = Obj("MainOnboardingView", onboarding.transform);
        ob.pager = Obj("Pager", ob.mainOnboardingView.transform, 0, 0, 0, false);
        // GetStarted and ImReady are made with no listener here.
        ob.getStartedButton = UIButton("GetStarted", ob.introView.transform).gameObject;
        ob.imReadyButton = UIButton("ImReady", ob.pager.transform).gameObject;
        ob.scrollSnap = Add<ScrollSnap>(ob.pager);
        ob.scrollSnap.pageCount = 4;
        ob.answerButtons = Enumerable.Range(0, 3).Select(i => UIButton("Answer" + i, ob.pager.transform)).ToArray();
        ob.genreButtons = Enumerable.Range(0, 3).Select(i =>
        {
            var tg = Child<Toggle>("Genre" + i, ob.pager.transform);
            Add<UnityEngine.UI.Extensions.Gradient>(tg.gameObject);
            return tg;
        }).ToArray();
        ob.mainCamera = UICamera;

        // Level meters
        var io = Own(Add<IOController>(Obj("IOController", main.transform)));
        io.IOBARS = Obj("IOBARS", io.transform);
        // The input and output meters are clipped sprites under IOBARS.
        io.progressBarInput = Child<tk2dClippedSprite>("InputBar", io.IOBARS.transform);
        io.progressBarOutput = Child<tk2dClippedSprite>("OutputBar", io.IOBARS.transform);

        // Virtual guitarist
        var vgWrapper = Obj("VirtualGuitaristWrapper", main.transform, 4.5f, 3.5f);
        var vg = Add<VirtualGuitaristManager>(Obj("VirtualGuitaristManager", vgWrapper.transform));
        vg.playButton = Item("PlayButton", vgWrapper.transform, vg, "SetVisibilityOfTheTypes");
        // The play button's SpriteRenderer is on the button object itself; the play and pause
        // icons are empty Sprite objects told apart only by name.
        Add<SpriteRenderer>(vg.playButton.gameObject);
        vg.playIcon = new UnityEngine.Sprite { name = "play" };
        vg.pauseIcon = new UnityEngine.Sprite { name = "pause" };
        var vgTypes = Obj("Types", vgWrapper.transform);
        // Four type buttons pass 0 to 3 to VirtualGuitaristButtonClicked, and each is placed at x
        // equal to its index, y 2.15.
        vg.types = Enumerable.Range(0, 4).Select(i => Item("Type" + i, vgTypes.transform, vg, "VirtualGuitaristButtonClicked", i)).ToArray();
        foreach (var t in vg.types) t.transform.localPosition = new Vector3(t.IndexID, 2.15f, 0);

        // Account, purchase, settings
        var auth = Add<DPAuthenticationManager>(Obj("DPAuthenticationManager"));
        // The login and register windows start hidden at z -20, each with a backdrop.
        var loginWindow = Obj("LoginWindow", window.transform, 0, 0, -20, false);
        var registerWindow = Obj("RegisterWindow", window.transform, 0, 0, -20, false);
        auth.LoginViewWindow = loginWindow;
        auth.RegisterViewWindow = registerWindow;
        Backdrop(loginWindow);
        Backdrop(registerWindow);
        auth.FailedRegisterText = Obj("FailedRegisterText", registerWindow.transform, 0, 0, 0, false);
        var login = Add<LoginManager>(Obj("LoginManager"));
        // This main-view button calls OpenLoginScreen on the login manager; the side view manager
        // later holds the same object.
        auth.LoginButton = UIButton("LoginButton", main.transform, login, "OpenLoginScreen").gameObject;
        login.LoginViewWindow = loginWindow;
        login.RegisterViewWindow = registerWindow;
        login.FailedLoginText = Child<TextMeshPro>("FailedLoginText", loginWindow.transform);
        login.Email = Child<TMP_InputField>("Email", loginWindow.transform);
        login.Password = Child<TMP_InputField>("Password", loginWindow.transform);
        login.LoginButton = UIButton("LoginButton", loginWindow.transform, login, "loginButtonClicked").gameObject;
        login.RegisterNowButton = UIButton("RegisterNowButton", loginWindow.transform, login, "openRegisterClicked").gameObject;
        login.CloseButton = UIButton("CloseButton", loginWindow.transform, login, "closeButtonClicked").gameObject;
        // ForgotPasswordButton is wired to its handler but kept in no field.
        UIButton("ForgotPasswordButton", loginWindow.transform, login, "forgotPasswordClicked");
        login.LoginCircle = Obj("LoginCircle", loginWindow.transform, 0, 0, 0, false);
        // The progress circle's object also gets a RectTransform after the component is added.
        Add<ProgressCircle>(login.LoginCircle).gameObject.AddComponent<RectTransform>();
        var register = Add<RegisterManager>(Obj("RegisterManager"));
        register.RegisterViewWindow = registerWindow;
        // The register manager shares the authentication manager's failed-register object instead
        // of getting its own.
        register.FailedRegisterText = auth.FailedRegisterText;
        register.Name = Child<TMP_InputField>("Name", registerWindow.transform);
        register.Email = Child<TMP_InputField>("Email", registerWindow.transform);
        register.Password = Child<TMP_InputField>("Password", registerWindow.transform);
        register.RegisterButton = UIButton("RegisterButton", registerWindow.transform, register, "registerButtonClicked").gameObject;
        register.CloseButton = UIButton("CloseButton", registerWindow.transform, register, "closeButtonClicked").gameObject;
        register.LoginCircle = Obj("LoginCircle", registerWindow.transform, 0, 0, 0, false);
        Add<DPBaseUser>(Obj("DPBaseUser"));

        var purchase = Add<DPPurchaseManager>(Obj("DPPurchaseManager"));
        // The purchase window sits at z -30 and the view blocker at -25, so the blocker's 18 by 10
        // collider lies between that window and everything behind it. Both start hidden.
        var iap = Obj("IAPWindow", window.transform, 0, 0, -30, false);
        purchase.iapViewWindow = iap;
        purchase.viewBlocker = Obj("ViewBlocker", window.transform, 0, 0, -25, false);
        Collider(purchase.viewBlocker, 18, 10);
        purchase.lifetimePriceText = Child<Text>("LifetimePrice", iap.transform);
        purchase.monthlyPriceText = Child<Text>("MonthlyPrice", iap.transform);
        purchase.yearlyPriceText = Child<Text>("YearlyPrice", iap.transform);
        purchase.monthlyButton = UIButton("MonthlyButton", iap.transform, purchase, "OnMonthlySubscribeButtonClick").gameObject;
        purchase.annualButton = UIButton("AnnualButton", iap.transform, purchase, "OnYearlySubscribeButtonClick").gameObject;
        UIButton("LifetimeButton", iap.transform, purchase, "OnLifetimePurchaseButtonClick");
        UIButton("MaybeLaterButton", iap.transform, purchase, "OnMaybeLaterButtonClick");
        // The store button calls BuyLifetimeProduct on a PurchaseHelper on its own object, not on
        // the purchase manager.
        UIButton("StoreButton", iap.transform, Add<PurchaseHelper>(Obj("PurchaseHelper")), "BuyLifetimeProduct");
        purchase.reviewersScrollSnap = Child<ScrollSnap>("Reviewers", iap.transform);
        purchase.reviewersScrollSnap.pageCount = 3;

        var settings = Add<DPSettingsManager>(Obj("DPSettingsManager"));
        var settingsWindow = Obj("AudioSettingsWindow", window.transform, 0, 0, -30, false);
        settings.audioSettingsWindow = settingsWindow;
        Backdrop(settingsWindow);
        // Each dropdown sends its new value to the named settings handler and carries a
        // BaseSettingsItem with one help line built from its name.
        TMP_Dropdown Dropdown(string name, string handler)
        {
            var d = Child<TMP_Dropdown>(name, settingsWindow.transform);
            d.onValueChanged.AddPersistentListener(settings, handler);
            Add<BaseSettingsItem>(d.gameObject).textLines = new List<string> { name + " help" };
            return d;
        }
        settings.audioDeviceTypeDropdown = Dropdown("DriverDropdown", "OnDeviceTypeValueChanged");
        settings.audioDeviceDropdown = Dropdown("DeviceDropdown", "OnDeviceValueChanged");
        settings.bufferSizeDropdown = Dropdown("BufferSizeDropdown", "OnBufferSizeValueChanged");
        settings.sampleRateDropdown = Dropdown("SampleRateDropdown", "OnSampleRateValueChanged");
        settings.inputChannelDropdown = Dropdown("InputChannelDropdown", "OnInputChannelValueChanged");
        settings.feedbackText = Child<Text>("FeedbackText", settingsWindow.transform);
        settings.helpBox = Obj("HelpBox", settingsWindow.transform, 0, 0, 0, false);
        settings.helpBoxText = Child<TextMeshProUGUI>("HelpBoxText", settings.helpBox.transform);
        // The close button gets no listener; the driver settings button starts hidden and has none
        // either.
        settings.closeButton = UIButton("CloseButton", settingsWindow.transform);
        settings.driverSettingsButton = UIButton("DriverSettingsButton", settingsWindow.transform, null, null, false);

        Add<RemoteConfigHelper>(Obj("RemoteConfigHelper"));
        Add<ForceUpdateHelper>(Obj("ForceUpdateHelper"));

        var side = Add<DPUISideViewManager>(Obj("DPUISideViewManager", main.transform));
        side.loginButton = auth.LoginButton;
        side.closeVST_UI_Button = UIButton("CloseWindowButton", side.transform, side, "OnCloseClick").gameObject;
        side.vSTText = Obj("VSTText", side.transform, 0, 0, 0, false);
        // Go Premium calls openInAppPurchase on the backstage manager, not on the purchase
        // manager.
        side.goPremiumButton = UIButton("GoPremiumButton", side.transform, backstage, "openInAppPurchase").gameObject;
        side.premiumStatusText = Child<TextMeshPro>("PremiumStatus", side.transform);

        // How to connect, about
        var howTo = Add<DPHowToConnectManager>(Obj("DPHowToConnectManager"));
        var howToView = Obj("HowToConnectView", window.transform, 0, 0, -30, false);
        viewMgr.howToConnectView = howToView;
        // The main view slides in to 0; each sub-view slides in over it, to openedViewPosition above its holder.
        howTo.howToConnectMainView = Obj("MainView", howToView.transform, 0, howTo.closedViewPosition);
        Backdrop(howTo.howToConnectMainView);
        // The USB view is shown first; its sibling, the analog view, starts hidden.
        howTo.howToConnectUsbView = Obj("HowToConnectUsbView", howTo.howToConnectMainView.transform);
        howTo.howToConnectAnalogView = Obj("HowToConnectAnalogView", howTo.howToConnectMainView.transform, 0, 0, 0, false);
        howTo.resizableHelper = Obj("ResizableHelper", howToView.transform, 0, 0, 0, false);
        Row(howTo, howTo.howToConnectUsbView.transform, -3, new[] { "onUsbSoundCardCButtonClick", "onUseJackButtonClick" });
        Row(howTo, howTo.howToConnectAnalogView.transform, -3, new[] { "onAnalogSoundCardButtonClick", "onWantToUseJackButtonClick", "onUseUsbButtonClick" });
        Row(howTo, howTo.howToConnectMainView.transform, -4, new[] { "onAudioOutputButtonClick", "onGotItbuttonClick" });
        // The sub-view holder is lowered by openedViewPosition and set 1 nearer the camera, so a
        // sub-view moved to openedViewPosition ends at y 0 over the main view.
        var subViews = Obj("SubViews", howToView.transform, 0, -howTo.openedViewPosition, -1);
        GameObject SubView(string name, string purchaseHandler, eHowToConnectViews v)
        {
            // Each sub-view starts at closedViewPosition with a backdrop and one purchase button
            // at the row start. Its close button at (3.6, -4) passes the view's enum value to
            // onCloseButtonClick.
            var view = Obj(name, subViews.transform, 0, howTo.closedViewPosition);
            Backdrop(view);
            Row(howTo, view.transform, -4, new[] { purchaseHandler });
            Item("Close_" + v, view.transform, howTo, "onCloseButtonClick", (int)v).transform.localPosition = new Vector3(3.6f, -4, 0);
            return view;
        }
        howTo.audioOutputView = SubView("AudioOutputView", "onPurchaseAudioOutputButtonClick", eHowToConnectViews.audioOutput);
        howTo.usbConnectionView = SubView("UsbConnectionView", "onTcHeliconPurchaseButtonClick", eHowToConnectViews.usbConnector);
        howTo.analogConnectionView = SubView("AnalogConnectionView", "onBandLabPurchaseButtonClick", eHowToConnectViews.analogConnector);
        // The main view's how-to button calls OpenHowToConnectView on the view manager.
        Item("HowToConnectButton", main.transform, viewMgr, "OpenHowToConnectView").transform.localPosition = new Vector3(-7.5f, -4, 0);
        var about = Add<DPAboutUsManager>(Obj("DPAboutUsManager"));
        // The about view is made active at z -5, not hidden like the other windows.
        about.aboutUsViewWindow = Obj("AboutUsView", window.transform, 0, 0, -5);
        about.version = Child<TextMeshPro>("Version", about.aboutUsViewWindow.transform);
        // Makes one button for each public method declared on DPAboutUsManager itself whose name
        // starts with On, in the order reflection lists them; the DeclaringType check leaves out
        // inherited methods.
        Row(about, about.aboutUsViewWindow.transform, -4.3f, typeof(DPAboutUsManager).GetMethods().Where(m => m.DeclaringType == typeof(DPAboutUsManager) && m.Name.StartsWith("On")).Select(m => m.Name));

        // Layout
        var anchors = Add<PGAnchorManager>(Obj("PGAnchorManager"));
        // Nine reference points on a 3 by 3 grid: x at -9, 0 and 9, y at 5, 0 and -5.
        float w = 9, h = 5;
        anchors.UpperLeft = Obj("UpperLeft", anchors.transform, -w, h).transform;
        anchors.UpperCenter = Obj("UpperCenter", anchors.transform, 0, h).transform;
        anchors.UpperRight = Obj("UpperRight", anchors.transform, w, h).transform;
        anchors.MiddleLeft = Obj("MiddleLeft", anchors.transform, -w, 0).transform;
        anchors.MiddleCenter = Obj("MiddleCenter", anchors.transform, 0, 0).transform;
        anchors.MiddleRight = Obj("MiddleRight", anchors.transform, w, 0).transform;
        anchors.LowerLeft = Obj("LowerLeft", anchors.transform, -w, -h).transform;
        anchors.LowerCenter = Obj("LowerCenter", anchors.transform, 0, -h).transform;
        anchors.LowerRight = Obj("LowerRight", anchors.transform, w, -h).transform;
        var anchorMgr = Add<DPAnchorManager>(Obj("DPAnchorManager"));
        Add<PGTaskManager>(Obj("PGTaskManager"));
        var layout = Obj("Layout", main.transform);
        // Each anchor follows its reference point on both axes in world space and updates on start
        // after its delay; the lower-right one waits 0.5.
        PGAnchor Anchor(string name, eAnchorTypes type, float delay = 0)
        {
            var a = Child<PGAnchor>(name, layout.transform);
            a.refTransform = type; a.Axis = eAnchorAxis.XAndY; a.LocalPosition = false;
            a.UpdateOnStart = true; a.UpdateDelay = delay;
            return a;
        }
        anchorMgr.upperLeft = Anchor("AnchorUpperLeft", eAnchorTypes.UpperLeft);
        anchorMgr.lowerRight = Anchor("AnchorLowerRight", eAnchorTypes.LowerRight, 0.5f);
        // The between-anchor starts at (2, 1) and is placed between the upper-left and lower-right
        // points on both axes.
        var between = Child<PGTransformAnchor>("BetweenAnchors", layout.transform, 2, 1);
        between.DinamicAssigned = true; between.LocalPosition = false; between.Anchor = eAnchorAxis.XAndY;
        between.ancTransform1 = eAnchorTypes.UpperLeft; between.ancTransform2 = eAnchorTypes.LowerRight;
        var container = Child<PGItemContainer>("ItemContainer", layout.transform);
        container.axis = eAnchorAxis.X_Only;
        // The container holds four items and arranges them on X only.
        container.Items = Enumerable.Range(0, 4).Select(i => Obj("ContainerItem" + i, container.transform).transform).ToList();

        // Drag widgets: chord blocks, a knob and a pair of drag objects
        var widgets = Obj("DragWidgets", null, 6.5f, -2);
        var sequencer = Child<PGChordSequencer>("ChordSequencer", widgets.transform);
        sequencer.Window = Obj("ChordWindow", sequencer.transform);
        sequencer.tkCam = tkCam; sequencer.UICam = UICamera;
        for (int i = 0; i < 3; i++)
        {
            // Three chord nodes sit at x 0, 1 and 2, each with a 0.9 collider and its tr shortcut
            // set, and join the sequencer's node list.
            var node = Child<PGNodeBase>("Chord" + i, sequencer.Window.transform, i, 0);
            node.tr = node.transform;
            Collider(node.gameObject, 0.9f, 0.9f);
            sequencer.Nodes.Add(node);
        }
        var pgKnob = Child<PGKnobControl>("PGKnob", widgets.transform, 0, 2);
        pgKnob.handle = Obj("handle", pgKnob.transform).transform;
        Collider(pgKnob.gameObject);
        var dragA = Child<TestDrag>("DragA", widgets.transform, -2, -2);
        var dragB = Child<TestDrag>("DragB", widgets.transform, 2, -2);
        // The two drag objects point at each other and are both listed on the TestDragList at the
        // widget root.
        dragA.other = dragB.transform; dragB.other = dragA.transform;
        Collider(dragA.gameObject); Collider(dragB.gameObject);
        Add<TestDragList>(widgets).Objects = new List<TestDrag> { dragA, dragB };

        // Menu, user reporting
        Add<DPAppMenuManager>(Obj("DPAppMenuManager"));
        var report = UIButton("UserReportButton", main.transform);
        // The reporting monitor sits on the report button itself, and a click calls its Trigger.
        report.onClick.AddPersistentListener(Add<UserReportingMonitor>(report.gameObject), "Trigger");
        Add<FramerateMonitor>(Obj("FramerateMonitor"));
        Add<UserReportingConfigureOnly>(Obj("UserReporting"));

        Scene.EndLoad();
        // The item container is sized from -3 to 3 only after EndLoad has run.
        container.InitWithSize(-3, 3);
    }
}
