/*
 * Drives input and output level bars from the audio manager by polling in Update. Every
 * nativeAudioCheckPeriod it records whether native audio is playing. Every period it reads both
 * levels, shifts them by 100, doubles them, maps the result from MinValue..MaxValue onto
 * progressBarMin..progressBarMax and writes it as the X scale of the matching clipped sprite. The
 * bars' Z position switches between the active and passive values, and in plugin mode the bars are
 * hidden.
 */
using _UnityCS;
using UnityEngine;

public class IOController : DPMonoBehaviour
{		
	public GameObject 	IOBARS;

	public float	progressBarMax = 50f;
	public float	progressBarMin;
	public float 	MaxValue = 200;
	public float 	MinValue = 0;
	public tk2dClippedSprite	progressBarInput;
	public tk2dClippedSprite	progressBarOutput;

	public float period = 0.4f;
	public float nextActionTime = 0f;

	public float 	nativeAudioCheckPeriod = 0.2f;
	public float 	nextCheckTime = 0;

	public float 	currentInput = 0;
	public float 	currentOutput = 0;
		
	public bool 	isIOBarsActive;
	public float 	IOBarsActivePositionZ; 						// Позиция включенного индикатора			
	public float	IOBarPassivePositionZ = 5f; 				// Позиция выключенного индикатора
	public bool 	isIOActiveScreenTweenFinished;

	void Awake()
	{		
		// Starts at the passive Z position.
		_tr._SetLocalPosZ (IOBarPassivePositionZ);

		if (Managers.AUM.IsPluginMode) {
			IOBARS.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{				
		checkIsNativeAudioPlaying();
		checkInputOutputByInterval();
	}
	
	float normalizeValue(float val, float valMin, float valMax, float min, float max) {
		return (val - valMin) / (valMax - valMin) * (max - min) + min;
	}

	float normalizeIOToUI (float val) {
		return val + 100;
	}

	void setValueToSliderUI(float sliderValue, eIOType type) {		
		// For a level of -60: -60 + 100 = 40, doubled to 80, mapped (80 - 0) / 200 * 50 = 20; a
		// level of 0 gives the full 50.
		sliderValue *= 2;
		float value = normalizeValue(sliderValue, MinValue, MaxValue, progressBarMin, progressBarMax);
		setProgressBarHighlightScale (value, type);
	}

	float GetCurrentAudioInputLevel () {		
		return Managers.AUM.GetCurrentAudioInputLevel ();
	}

	float getCurrentAudioOutputLevel()
	{
		return Managers.AUM.GetCurrentAudioOutputLevel();
	}

	bool isNativeAudioActive () {
		return DPUtils.inst.NativeIntToUnityBoolConverter(Managers.AUM.IsAudioPlaying());
	}

	void setProgressBarHighlightScale(float value, eIOType type) {				
		switch (type) {
		case eIOType.INPUT:
			progressBarInput.scale = new Vector3(value, progressBarInput.scale.y, progressBarInput.scale.z);
			break;
		case eIOType.OUTPUT:
			progressBarOutput.scale = new Vector3(value, progressBarInput.scale.y, progressBarInput.scale.z);
			break;
		default:
			break;
		}		
	}

	void checkInputOutputByInterval() {
		if (Time.time > nextActionTime ) {
			// Advancing from the previous deadline rather than from Time.time means that after a
			// long frame the poll repeats on consecutive frames until it catches up.
			nextActionTime += period;
			currentInput= normalizeIOToUI(GetCurrentAudioInputLevel());
			currentOutput= normalizeIOToUI(getCurrentAudioOutputLevel());
			setValueToSliderUI(currentInput, eIOType.INPUT);
			setValueToSliderUI(currentOutput, eIOType.OUTPUT);
		}
	}

	void activateIOBars() {
		setPositionOfIOBars (isIOBarsActive);
	}

	void checkIsNativeAudioPlaying() {
		if (Time.time > nextCheckTime ) {
			nextCheckTime += nativeAudioCheckPeriod;

			// Only stored here; the bars move when activateIOBars applies it.
			isIOBarsActive = isNativeAudioActive();
		}
	}

	void setPositionOfIOBars(bool isActive){
		_tr._SetLocalPosZ (isActive ? IOBarsActivePositionZ : IOBarPassivePositionZ);
	}

	void openHowToConnectView(){
		
	}

	void OnMouseDown ()
	{	
		openHowToConnectView();
	}
}
