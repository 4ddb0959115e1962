/*
 * Two-state switch: each click flips isActive, raises eventOnOffAction, whose listener added in
 * Awake swaps the on and off sprites, and saves the preset.
 */
using System;
using UnityEngine;


// Contol for switch between two sprites by click on that object
public class DPOnOffController : BaseProcessorController
{
    
    public SpriteRenderer onSprite;
    public SpriteRenderer offSprite;

    public event Action<bool> eventOnOffAction;
    
    private void Awake()
    {
        eventOnOffAction += ChangeUIState;
        // Shows the sprite matching the isActive value set before load.
        ChangeUIState(isActive);
    }

    public void OnChangeOffClick()
    {                
        isActive = !isActive;
        if (eventOnOffAction != null) {
			eventOnOffAction (isActive);
        }
		SaveCurrentPreset ();
    }                

    public void ChangeUIState(bool active)
    {                
        onSprite.gameObject.SetActive(active);
        offSprite.gameObject.SetActive(!active);
    }

}
