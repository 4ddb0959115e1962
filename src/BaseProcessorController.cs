/*
 * Shared base for processor controls, holding the active flag, background sprite, controller index
 * and type, a float value, and forwarding preset saves to the preset manager.
 */
using DG.Tweening;
using UnityEngine;

public class BaseProcessorController : MonoBehaviour, DPICanSaveQuickPreset
{	
	public bool isActive;
	public SpriteRenderer activeBgSpriteRenderer;
	public int controllerEnumIndex;
	public eControllerType controllerType;

	private float _value;
	public float Value {
		get { return _value;}
		set { 			
			_value = value;
		} 
	}

	// Implementation of DPICanSaveQuickPreset interface
	public void SaveCurrentPreset()
	{
		Managers.PRE.SaveCurrentPreset ();
	}
}
