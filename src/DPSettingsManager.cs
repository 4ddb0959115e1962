/*
 * Runs the audio settings window: five dropdowns are filled from the audio manager's lists and
 * current values. Each pick is pushed to the audio manager and stored in PlayerPrefs through
 * SavedAudioSettings. Every apply ends by refilling all dropdowns, and _isUpdatingOptions stays
 * set during that refill so the value-changed handlers and apply return early instead of
 * re-applying. Buffer size and sample rate live in static fields that only user picks or
 * ApplySavedSettings change, while the input channel is resynced on each refill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DPSettingsManager : Singleton<DPSettingsManager>
{
	public static DPSettingsManager Inst = null;

	public TMP_Dropdown bufferSizeDropdown;
	public TMP_Dropdown sampleRateDropdown;
	public TMP_Dropdown audioDeviceDropdown;
	public TMP_Dropdown audioDeviceTypeDropdown;
	public TMP_Dropdown inputChannelDropdown;

	public GameObject audioSettingsWindow;

	public Text feedbackText;
    public GameObject helpBox;
    public TextMeshProUGUI helpBoxText;

    public Button closeButton;
    public Button driverSettingsButton;

	private int _audioDeviceIndex;
	private int _audioDeviceTypeIndex;
	private int _inputChannelIndex;

	private readonly List<string> _deviceTypeOptions = new List<string>();
	private readonly List<string> _deviceOptions = new List<string>();
	private readonly List<string> _bufferSizeOptions = new List<string>();
	private readonly List<string> _sampleRateOptions = new List<string>();
	private readonly List<string> _inputChannelOptions = new List<string>();

	/// <summary>
	/// True only while UpdateOptions refills the dropdowns.
	/// </summary>
	private bool _isUpdatingOptions;

	/// <summary>
	/// Sent on every apply. Refilling the dropdowns never changes these, so until a pick or
	/// ApplySavedSettings replaces them, apply sends 128 and 44100 whatever the dropdowns show.
	/// </summary>
	private static int _bufferSize = 128;
	private static int _sampleRate = 44100;


	/// <summary>
	/// Each property reads or writes PlayerPrefs directly, so the default instance is all that is
	/// needed.
	/// </summary>
	private static SavedAudioSettings _savedSettings;

	public override void Awake()
	{
		Inst = this;

		Managers.SETT = this;

		closeButton.GetComponent<Button>().onClick.AddListener(() => {CloseSettingsUI();});
		driverSettingsButton.GetComponent<Button>().onClick.AddListener(() => {Managers.AUM.OpenDeviceSettings();});
	}

	private void Update()
	{
		if (!audioSettingsWindow.activeSelf) return;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			CloseSettingsUI();
		}

		// Releasing Return also applies.
		if (Input.GetKeyUp(KeyCode.Return))
		{
			OnApplyButtonClicked();
		}
	}

	public void OnApplyButtonClicked()
	{
		Debug.Log("_bufferSize " + _bufferSize + " , _sampleRate " + _sampleRate + " , _inputChannelIndex " + _inputChannelIndex);
		// The log runs before the guard, so it also appears for calls that are ignored.
		if (_isUpdatingOptions) return;

		Managers.AUM.ApplyAudioSettings(_bufferSize, _sampleRate, _inputChannelIndex);

		UpdateOptions();
	}

	private void UpdateOptions()
	{
		Debug.Log("UpdateOptions");
		_isUpdatingOptions = true;

		UpdateDeviceTypeOptions();
		UpdateDeviceOptions();
		UpdateBufferSizeOptions();
		UpdateSampleRateOptions();
		UpdateInputChannelOptions();

		_isUpdatingOptions = false;

		// This method only ever shows the control-panel button; nothing here hides it again.
		if (Managers.AUM.DriverHasControlPanel())
        {
			Debug.Log("Managers.AUM.DriverHasControlPanel() true");
			driverSettingsButton.gameObject.SetActive(true);
		}
	}

	private void UpdateInputChannelOptions()
	{
		inputChannelDropdown.ClearOptions();

		_inputChannelOptions.Clear();
		for (int i = 0; i < Managers.AUM.GetInputChannelsCount(); i++)
		{
			// Labels are 1-based while the stored index is 0-based: with 2 channels the labels are
			// "1" and "2", and picking "2" stores 1.
			_inputChannelOptions.Add((i + 1).ToString());
		}

		inputChannelDropdown.AddOptions(_inputChannelOptions);

		// Unlike buffer size and sample rate, this field is resynced with the active channel on
		// each refill.
		inputChannelDropdown.value = _inputChannelIndex = Managers.AUM.GetActiveInputChannel();
	}

	private void UpdateSampleRateOptions()
	{
		sampleRateDropdown.ClearOptions();

		_sampleRateOptions.Clear();
		for (int i = 0; i < Managers.AUM.GetAvailableSampleRatesCount(); i++)
		{
			_sampleRateOptions.Add(Managers.AUM.GetAvailableSampleRateByIndex(i).ToString());
		}

		sampleRateDropdown.AddOptions(_sampleRateOptions);

		// Matches on the string form, e.g. 48000 and "48000"; IndexOf gives -1 when the current
		// rate is not in the list.
		sampleRateDropdown.value = _sampleRateOptions.IndexOf(Managers.AUM.GetSampleRate().ToString());
	}

	private void UpdateBufferSizeOptions()
	{
		bufferSizeDropdown.ClearOptions();

		_bufferSizeOptions.Clear();
		for (int i = 0; i < Managers.AUM.GetAvailableBufferSizesCount(); i++)
		{
			_bufferSizeOptions.Add(Managers.AUM.GetAvailableBufferSizeByIndex(i).ToString());
		}

		bufferSizeDropdown.AddOptions(_bufferSizeOptions);

		bufferSizeDropdown.value = _bufferSizeOptions.IndexOf(Managers.AUM.GetBufferSize().ToString());
	}

	private void UpdateDeviceOptions()
	{
		audioDeviceDropdown.ClearOptions();

		_deviceOptions.Clear();
		for (var i = 0; i < Managers.AUM.GetDevicesCount(); i++)
		{
			_deviceOptions.Add(Managers.AUM.GetDeviceName(i));
		}

		audioDeviceDropdown.AddOptions(_deviceOptions);

		audioDeviceDropdown.value =
			_deviceOptions.IndexOf(Managers.AUM.GetActiveInputDevice());
	}

	private void UpdateDeviceTypeOptions()
	{
		audioDeviceTypeDropdown.ClearOptions();

		_deviceTypeOptions.Clear();
		for (var i = 0; i < Managers.AUM.GetDeviceTypesCount(); i++)
		{
			_deviceTypeOptions.Add(Managers.AUM.GetDeviceTypeName(i));
		}

		audioDeviceTypeDropdown.AddOptions(_deviceTypeOptions);

		audioDeviceTypeDropdown.value =
			_deviceTypeOptions.IndexOf(Managers.AUM.GetActiveInputDeviceType());

		// Sent on every refill, including the one at the end of each apply.
		new AudioDeviceEvent().SendEvent();

	}

	public void OnDeviceValueChanged()
	{
		// The index is read before the guard, so the field follows the dropdown even during a
		// refill.
		_audioDeviceIndex = audioDeviceDropdown.value;
		if (_isUpdatingOptions) return;

		var deviceName = audioDeviceDropdown.options[_audioDeviceIndex].text;
		Managers.AUM.SetDeviceWithName(deviceName);

		_savedSettings.DeviceName = deviceName;

		// Changing the device does not call apply; it only refills the dropdowns from what the
		// audio manager reports after the switch.
		UpdateOptions();

		// Coroutines from several changes overlap; only the latest one clears the message.
		StartCoroutine(ShowFeedbackText(3, "Audio device changed\nSettings saved"));
	}

	public void OnDeviceTypeValueChanged()
	{
		_audioDeviceTypeIndex = audioDeviceTypeDropdown.value;
		if (_isUpdatingOptions) return;

		var deviceTypeName = audioDeviceTypeDropdown.options[_audioDeviceTypeIndex].text;
		Managers.AUM.SetDeviceTypeWithName(deviceTypeName);

		_savedSettings.DeviceType = deviceTypeName;

		UpdateOptions();

		StartCoroutine(ShowFeedbackText(3, "Driver changed\nSettings saved"));
	}

	public void OnSampleRateValueChanged()
	{
		var select = sampleRateDropdown.value;
		var sampleRate = sampleRateDropdown.options[select].text;
		if (_isUpdatingOptions) return;

		// The text was built from an int's ToString, so it parses back to the same number.
		_sampleRate = Int32.Parse(sampleRate);

		_savedSettings.SampleRate = _sampleRate;
		// Applies at once, and the apply then refills every dropdown.
		OnApplyButtonClicked();

		StartCoroutine(ShowFeedbackText(3, "Sample rate changed\nSettings saved"));
	}

	public void OnBufferSizeValueChanged()
	{
		var select = bufferSizeDropdown.value;
		var bufferSize = bufferSizeDropdown.options[select].text;
		if (_isUpdatingOptions) return;

		_bufferSize = Int32.Parse(bufferSize);

		_savedSettings.BufferSize = _bufferSize;
		OnApplyButtonClicked();

		StartCoroutine(ShowFeedbackText(3, "Buffer size changed\nSettings saved"));
	}

	public void OnInputChannelValueChanged()
	{
		// Here the guard comes first; a refill sets the index itself.
		if (_isUpdatingOptions) return;

		_inputChannelIndex = inputChannelDropdown.value;

		_savedSettings.InputChannel = _inputChannelIndex;

		OnApplyButtonClicked();

		StartCoroutine(ShowFeedbackText(3, "Input channel changed\nSettings saved"));
	}

	public void OnSettingsButtonClicked()
	{
		Debug.Log("OnSettingsButtonClicked");
		if (_isUpdatingOptions) return;

		UpdateOptions();

		feedbackText.text = "";

		audioSettingsWindow.SetActive(true);
	}

	public void CloseSettingsUI()
	{
		// Closing reapplies the current values, so closing with Escape also applies.
		OnApplyButtonClicked();

		audioSettingsWindow.SetActive(false);
	}

	public void ApplySavedSettings()
	{
		// Device type and name are set before the other values are read, because those getters
		// check stored values against the lists the audio manager reports at that moment.
		Managers.AUM.SetDeviceTypeWithName(_savedSettings.DeviceType);
		Managers.AUM.SetDeviceWithName(_savedSettings.DeviceName);
		_sampleRate = _savedSettings.SampleRate;
		_bufferSize = _savedSettings.BufferSize;
		_inputChannelIndex = _savedSettings.InputChannel;

		OnApplyButtonClicked();
	}

	private int _feedbackCount;
	/// <summary>
	/// Example: calls at 0 s and 2 s take counts 1 and 2. At 3 s the first sees 1 ≠ 2 and leaves
	/// the text; at 5 s the second clears it.
	/// </summary>
	private IEnumerator ShowFeedbackText(int secondsToWait, string message)
	{
		feedbackText.text = message;
		int shown = ++_feedbackCount;

		yield return new WaitForSeconds(secondsToWait);

		if (shown == _feedbackCount) feedbackText.text = "";
	}
}

/// <summary>
/// Each numeric getter reads the stored value and falls back to the audio manager's current value
/// when the stored one is not among the available options. PlayerPrefs.GetInt gives 0 for a missing
/// key, so an unsaved sample rate or buffer size falls back to the current one unless 0 is listed.
/// An unsaved input channel becomes 0 whenever at least one channel exists.
/// </summary>
public struct SavedAudioSettings
{
	/// <summary>
	/// These lists are rebuilt on every read and hold nothing between reads.
	/// </summary>
	private List<int> _bufferSizeOptions;
	private List<int> _sampleRateOptions;
	private List<int> _inputChannelOptions;

	private int _savedSampleRate;
	private int _savedBufferSize;
	private int _savedInputChannel;

	public int SampleRate
	{
		get
		{
			_savedSampleRate = PlayerPrefs.GetInt("SampleRate");
			_sampleRateOptions = new List<int>();
			for (int i = 0; i < Managers.AUM.GetAvailableSampleRatesCount(); i++)
			{
				_sampleRateOptions.Add(Managers.AUM.GetAvailableSampleRateByIndex(i));
			}
			if (!_sampleRateOptions.Contains(_savedSampleRate)) return Managers.AUM.GetSampleRate();

			return _savedSampleRate;
		}
		set { PlayerPrefs.SetInt("SampleRate", value); }
	}

	public int BufferSize
	{
		get
		{
			_savedBufferSize = PlayerPrefs.GetInt("BufferSize");

			_bufferSizeOptions = new List<int>();
			for (int i = 0; i < Managers.AUM.GetAvailableBufferSizesCount(); i++)
			{
				_bufferSizeOptions.Add(Managers.AUM.GetAvailableBufferSizeByIndex(i));
			}
			if (!_bufferSizeOptions.Contains(_savedBufferSize)) return Managers.AUM.GetBufferSize();

			return _savedBufferSize;
		}
		set { PlayerPrefs.SetInt("BufferSize", value); }
	}

	public int InputChannel
	{
		get
		{
			_savedInputChannel = PlayerPrefs.GetInt("InputChannel");
			Debug.Log(_savedInputChannel);

			_inputChannelOptions = new List<int>();
			for (int i = 0; i < Managers.AUM.GetInputChannelsCount(); i++)
			{
				// Valid channels run from 0 to count-1, the same 0-based index the dropdown
				// stores.
				_inputChannelOptions.Add(i);
			}
			if (!_inputChannelOptions.Contains(_savedInputChannel)) return Managers.AUM.GetActiveInputChannel();

			return _savedInputChannel;
		}
		set { PlayerPrefs.SetInt("InputChannel", value); }
	}

	public string DeviceType
	{
		get { return PlayerPrefs.GetString("DeviceType"); }
		set { PlayerPrefs.SetString("DeviceType", value); }
	}

	public string DeviceName
	{
		get { return PlayerPrefs.GetString("DeviceName"); }
		set { PlayerPrefs.SetString("DeviceName", value); }
	}

}
