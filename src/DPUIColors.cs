/*
 * Holds the app's UI palette as colors set in the Inspector. Awake publishes the instance both as
 * the static inst and as Managers.COLORS. Any script that reads either one before this Awake has
 * run does not get this instance.
 */
using UnityEngine;

public class DPUIColors : MonoBehaviour {
    public static DPUIColors inst;

    public Color UI_BACKGROUND_MAIN;
    public Color UI_BACKGROUND_TOP;
    public Color UI_BACKGROUND_SIDE;
    public Color UI_BUTTON_ACTIVE;
    public Color UI_BUTTON_PASSIVE;
    public Color UI_CHAIN_ICON_ACTIVE;
    public Color UI_CHAIN_ICON_PASSIVE;
    public Color UI_PROCESSORCONTROLLERS_ACTIVE;
    public Color UI_PROCESSORCONTROLLERS_PASSIVE;
    public Color UI_PRESET_SELECTED_COLOR;
    public Color UI_PRESET_NOTSELECTED_COLOR;
    public Color UI_PRESET_EMPTY_COLOR;
    public Color UI_BACKSTAGE_SELECTED_TEXT;
    public Color UI_BACKSTAGE_NOTSELECTED_TEXT;
    public Color UI_TEXT_BLACK;
    public Color UI_TEXT_WHITE;
    public Color UI_PROCESSOR_BTN_ACTIVE_BG_COLOR;
    public Color UI_PROCESSOR_BTN_PASSIVE_BG_COLOR;
    public Color UI_BRIGHT_ORANGE;
    public Color UI_SOFT_WHITE;
    public Color CHAIN_ENABLE;
    public Color CHAIN_DISABLE;

    void Awake() {
        // A later instance's Awake replaces the earlier one in both references.
        inst = this;
        Managers.COLORS = this;
    }
}
