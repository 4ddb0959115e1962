/*
 * Wraps a native guitar-effects audio engine and an IPC link to a separate engine process in one
 * MonoBehaviour, published through the static inst field and Managers.AUM. Awake opens the IPC
 * connection, calls NATIVE_InitVST, reads the command line for plugin mode and, when the
 * onboarding key holds 1, starts the library on the plugin or standalone path. Start then sends an
 * opened event and, in standalone mode, queues saved settings and a device event behind a
 * coroutine that polls the device count once per second. Most effect, amplifier and cabinet
 * controls are a private extern plus a public pass-through wrapper, with enable flags and switches
 * as int and knob values as float. Device, buffer-size and sample-rate lists are read as a count
 * first and then by index, and native char pointers become managed strings through
 * Marshal.PtrToStringAnsi.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using DG.Tweening;

/// <summary>
/// Single bridge between the UI and the native audio code. It holds the P/Invoke declarations for
/// two native libraries and wraps them in public methods. Enable flags and switches cross the
/// boundary as int, knob values as float.
/// </summary>
public class DPAudioManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance that woke. Nothing here guards against a second instance
    /// replacing it.
    /// </summary>
    public static DPAudioManager inst;

    /// <summary>
    /// Set only by isPlugin_Mode in Awake and never cleared. It decides whether InitLibrary starts
    /// the plugin path or the standalone path, and which opened event Start sends.
    /// </summary>
    private bool isPluginMode = false;
    /// <summary>
    /// Entry points of the IPC library that carries the chain configuration to the engine process.
    /// The int results are passed through to callers unchanged.
    /// </summary>
    [DllImport("engine-ipc-master-lib")]
    public static extern int NATIVE_COMMUNICATION_INIT_CONNECTION();
    /// <summary>
    /// Closes the link that Awake opens through NATIVE_COMMUNICATION_INIT_CONNECTION. Its int
    /// result goes back to the caller of DestroyEngineIpcConnection and is not checked in this
    /// class.
    /// </summary>
    [DllImport("engine-ipc-master-lib")]
    public static extern int NATIVE_COMMUNICATION_DESTROY_CONNECTION();
    /// <summary>
    /// msg is marshalled as a null-terminated ANSI string, which is the default when the attribute
    /// sets no CharSet. SendCurrentChainToEngineOverIpc hands back the native status without
    /// reading it.
    /// </summary>
    [DllImport("engine-ipc-master-lib")]
    public static extern int NATIVE_COMMUNICATION_SEND_TO_ENGINE(string msg);

    /// <summary>
    /// Every declaration from here to the cabinets follows one pattern per effect: an
    /// isEnabled/setEnabled int pair plus float getters and setters per control. A name change in
    /// the native library must be mirrored here, or the call fails at runtime when it is first
    /// made.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_NoiseGatePedal_isEnabled();
    /// <summary>
    /// No EntryPoint is set on these attributes, so each C# method name must match the exported
    /// symbol exactly. Enable setters take the flag as int, and whatever value the caller passes
    /// reaches the native side without being mapped to 0 or 1.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_NoiseGatePedal_setEnabled(int val);
    /// <summary>
    /// Knob setters pass one float by value. The managed side neither clamps nor scales it, so the
    /// caller has to send values in the range the native control expects.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_NoiseGatePedal_setAttack(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_NoiseGatePedal_setReleaseValue(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_NoiseGatePedal_setThreshold(float val);

    /// <summary>
    /// Getters return the value held by the native side at the moment of the call. This class keeps
    /// no managed copy of any knob, so there is nothing here to fall out of step with the engine.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_NoiseGatePedal_getAttack();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_NoiseGatePedal_getReleaseValue();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_NoiseGatePedal_getThreshold();
    /// <summary>
    /// This block has four float knobs, bright, tight, distortion and level. Each has a getter
    /// further down, next to the int enable pair.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_MetalHeadPedal_isEnabled();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MetalHeadPedal_setEnabled(int val);
    /// <summary>
    /// Bright is the first of the four knob setters. Like the others, it has no return value, so a
    /// rejected value cannot be detected from managed code.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MetalHeadPedal_setBright(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MetalHeadPedal_setTight(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MetalHeadPedal_setDistortion(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MetalHeadPedal_setLevel(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MetalHeadPedal_getBright();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MetalHeadPedal_getTight();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MetalHeadPedal_getDistortion();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MetalHeadPedal_getLevel();

    /// <summary>
    /// This block has three knobs, depth, speed and mix, and each is read back by a matching getter
    /// below.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_ChorusPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ChorusPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ChorusPedal_setDepth(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ChorusPedal_setSpeed(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ChorusPedal_setMix(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_ChorusPedal_getDepth();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_ChorusPedal_getSpeed();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_ChorusPedal_getMix();

    /// <summary>
    /// This block has three float pairs: room size, wet/dry and damp.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_ReverbPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ReverbPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ReverbPedal_setRoomSize(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ReverbPedal_setWetDry(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_ReverbPedal_setDamp(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_ReverbPedal_getRoomSize();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_ReverbPedal_getWetDry();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_ReverbPedal_getDamp();

    /// <summary>
    /// This amp block has six tone knobs: bass, middle, treble, master, presence and preamp. The
    /// getters further down follow the same order as these setters.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_JCM800Amp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setMiddle(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setTreble(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setMaster(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setPresence(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Amp_setPreamp(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_JCM800Amp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_JCM800Amp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_JCM800Amp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_JCM800Amp_getMaster();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_JCM800Amp_getPresence();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_JCM800Amp_getPreamp();

    /// <summary>
    /// This block has five float pairs: volume, bass, middle, treble and anti-feedback.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AcousticAmp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticAmp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticAmp_setVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticAmp_setMiddle(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticAmp_setTreble(float val);

    /// <summary>
    /// Anti-feedback is a float knob like the tone controls, not an int switch.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticAmp_setAntiFeedback(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AcousticAmp_getVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AcousticAmp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AcousticAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AcousticAmp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AcousticAmp_getAntiFeedback();

    /// <summary>
    /// This block mixes four float knobs (volume, bass, middle, treble) with three int switches
    /// declared after them.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AmpegSvtAmp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setMiddle(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setTreble(float val);


    /// <summary>
    /// The three switch setters take int, unlike the float knobs above, and their getters return
    /// int as well. The public wrappers drop the "Enabled" suffix from these names.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setBrightEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setUltraHighEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AmpegSvtAmp_setUltraLowEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AmpegSvtAmp_getVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AmpegSvtAmp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AmpegSvtAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AmpegSvtAmp_getTreble();

    /// <summary>
    /// The switch states read back as int. The public wrappers return them unchanged, without
    /// turning them into bool.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AmpegSvtAmp_getBrightEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AmpegSvtAmp_getUltraHighEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AmpegSvtAmp_getUltraLowEnabled();

    /// <summary>
    /// This amp block has gain, bass, middle, treble, volume and presence. The next block repeats
    /// the same six-knob layout on its own exports.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AndAmp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setMiddle(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setVolume(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp_setPresence(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AndAmp_getGain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AndAmp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AndAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AndAmp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AndAmp_getVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AndAmp_getPresence();

    /// <summary>
    /// This block has the same six knobs as the one above, but every call here reaches a separate
    /// export, so the two blocks share no state through this class.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_BraralinAmp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setMiddle(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setVolume(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BraralinAmp_setPresence(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_BraralinAmp_getGain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_BraralinAmp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_BraralinAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_BraralinAmp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_BraralinAmp_getVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_BraralinAmp_getPresence();

    /// <summary>
    /// This block has two knobs, wah and level.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AutoWahPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AutoWahPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AutoWahPedal_setWah(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AutoWahPedal_setLevel(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AutoWahPedal_getWah();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_AutoWahPedal_getLevel();
    /// <summary>
    /// This block has five float pairs: threshold, makeup gain, release, attack and ratio.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_CompressorPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CompressorPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CompressorPedal_setThreshold(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CompressorPedal_setMakeupGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CompressorPedal_setReleaseValue(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CompressorPedal_setAttack(float val);

    /// <summary>
    /// Ratio is sent as a single float like the other knobs. Any conversion into a ratio happens on
    /// the native side.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CompressorPedal_setRatio(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CompressorPedal_getThreshold();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CompressorPedal_getMakeupGain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CompressorPedal_getReleaseValue();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CompressorPedal_getAttack();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CompressorPedal_getRatio();
    /// <summary>
    /// This amp block has five float pairs: preamp, bass, middle, treble and volume.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_CrafterAmp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterAmp_setEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterAmp_setPreamp(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterAmp_setMiddle(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterAmp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterAmp_setVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CrafterAmp_getPreamp();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CrafterAmp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CrafterAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CrafterAmp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_CrafterAmp_getVolume();

    /// <summary>
    /// This block has delay time, feedback and mix. The native side decides the unit of the delay
    /// time, and the wrapper sends the float as it is given.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_DelayPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DelayPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DelayPedal_setDelayTime(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DelayPedal_setFeedback(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DelayPedal_setMix(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DelayPedal_getDelayTime();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DelayPedal_getFeedback();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DelayPedal_getMix();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_DizzyLobsterPedal_isEnabled();

    /// <summary>
    /// This block has only two knobs, depth and speed.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DizzyLobsterPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DizzyLobsterPedal_setDepth(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DizzyLobsterPedal_setSpeed(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DizzyLobsterPedal_getDepth();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DizzyLobsterPedal_getSpeed();


    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_FenderBassManAmp_isEnabled();

    /// <summary>
    /// Every tone control in this amp block has "Volume" in its name, including bass, middle,
    /// treble and presence. The public wrappers keep that naming.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setNormalVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setBrightVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setBassVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setMiddleVolume(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setTrebleVolume(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FenderBassManAmp_setPresenceVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FenderBassManAmp_getNormalVolume();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FenderBassManAmp_getBrightVolume();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FenderBassManAmp_getBassVolume();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FenderBassManAmp_getMiddleVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FenderBassManAmp_getTrebleVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FenderBassManAmp_getPresenceVolume();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_RectoAmp_isEnabled();

    /// <summary>
    /// This amp block has six knobs: gain, bass, middle, treble, volume and presence.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setMiddle(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setTreble(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setVolume(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoAmp_setPresence(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RectoAmp_getGain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RectoAmp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RectoAmp_getMiddle();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RectoAmp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RectoAmp_getVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RectoAmp_getPresence();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_DrMuffinPedal_isEnabled();

    /// <summary>
    /// This block has three float pairs: sustain, level and tone.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DrMuffinPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DrMuffinPedal_setSustain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DrMuffinPedal_setLevel(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_DrMuffinPedal_setTone(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DrMuffinPedal_getSustain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DrMuffinPedal_getLevel();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_DrMuffinPedal_getTone();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_Equalizer5BandPedal_isEnabled();

    /// <summary>
    /// This equalizer block has five band gains plus an overall volume knob.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setVolume(float val);

    /// <summary>
    /// Each band is a separate export named after its frequency number. Adding a band means adding
    /// a new extern here and a new wrapper below.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setBand80(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setBand240(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setBand750(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setBand2200(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Equalizer5BandPedal_setBand6600(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Equalizer5BandPedal_getVolume();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Equalizer5BandPedal_getBand80();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Equalizer5BandPedal_getBand240();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Equalizer5BandPedal_getBand750();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Equalizer5BandPedal_getBand2200();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Equalizer5BandPedal_getBand6600();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_FlangumXPedal_isEnabled();

    /// <summary>
    /// This block has depth, level and rate, the same three knobs as the phase shifter block
    /// further down, but on separate exports.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FlangumXPedal_setEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FlangumXPedal_setDepth(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FlangumXPedal_setLevel(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FlangumXPedal_setRate(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FlangumXPedal_getDepth();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FlangumXPedal_getLevel();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FlangumXPedal_getRate();

    //---
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_FullBlastPedal_isEnabled();

    /// <summary>
    /// This block has three float pairs: level, distortion and tone.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FullBlastPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FullBlastPedal_setLevel(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FullBlastPedal_setDistortion(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FullBlastPedal_setTone(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FullBlastPedal_getLevel();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FullBlastPedal_getDistortion();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_FullBlastPedal_getTone();
    //----------
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_MarshallJTM45Amp_isEnabled();

    /// <summary>
    /// This amp block has two channel volumes, normal and bright, plus bass, middle, treble and
    /// presence.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setNormalVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setBrightVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setBass(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setMiddle(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setTreble(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_MarshallJTM45Amp_setPresence(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MarshallJTM45Amp_getNormalVolume();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MarshallJTM45Amp_getBrightVolume();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MarshallJTM45Amp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MarshallJTM45Amp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MarshallJTM45Amp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_MarshallJTM45Amp_getPresence();

    //-----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_OctaverPedal_isEnabled();

    /// <summary>
    /// This block has a dry level and two octave levels, each read back by a matching getter.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OctaverPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OctaverPedal_setDry(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OctaverPedal_setOctave1(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OctaverPedal_setOctave2(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OctaverPedal_getDry();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OctaverPedal_getOctave1();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OctaverPedal_getOctave2();

    //------
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_OD808Pedal_isEnabled();

    /// <summary>
    /// This block has three float pairs: tone, overdrive and balance.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OD808Pedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OD808Pedal_setTone(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OD808Pedal_setOverdrive(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OD808Pedal_setBalance(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OD808Pedal_getTone();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OD808Pedal_getOverdrive();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OD808Pedal_getBalance();

    //-------
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_OverdrivePedal_isEnabled();

    /// <summary>
    /// This is a second overdrive block. Its distortion, level and tone use exports separate from
    /// the block above.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OverdrivePedal_setEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OverdrivePedal_setDistortion(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OverdrivePedal_setLevel(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_OverdrivePedal_setTone(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OverdrivePedal_getDistortion();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OverdrivePedal_getLevel();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_OverdrivePedal_getTone();
    //-----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_P5550Amp_isEnabled();

    /// <summary>
    /// This amp block has seven knobs. The public wrappers rename six of them: Bass to Low, Middle
    /// to Mid, Treble to High, Master to PostGain, Preamp to PreGain and BaseBooster to Resonance.
    /// Only Presence keeps its name.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setMiddle(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setTreble(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setMaster(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setPresence(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setPreamp(float val);
    /// <summary>
    /// BaseBooster is the seventh knob. No public wrapper carries its name; it is reached through
    /// the Resonance pair.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Amp_setBaseBooster(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getMiddle();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getMaster();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getPresence();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getPreamp();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_P5550Amp_getBaseBooster();
    //---
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_PhaseShifterPedal_isEnabled();

    /// <summary>
    /// This block has three float pairs: depth, level and rate.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PhaseShifterPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PhaseShifterPedal_setDepth(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PhaseShifterPedal_setLevel(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PhaseShifterPedal_setRate(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_PhaseShifterPedal_getDepth();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_PhaseShifterPedal_getLevel();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_PhaseShifterPedal_getRate();

    //---

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_PitchShifterPedal_isEnabled();

    /// <summary>
    /// This block has a float mix and an int shift.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PitchShifterPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PitchShifterPedal_setMix(float val);
    /// <summary>
    /// Shift is an int, unlike the other float controls. The wrapper passes it through without
    /// conversion or clamping.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_PitchShifterPedal_setShift(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_PitchShifterPedal_getMix();
    /// <summary>
    /// Shift reads back as int, matching the int setter above.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_PitchShifterPedal_getShift();

    /// <summary>
    /// This reverb block has mix, damp, room size and frequency as floats, and an invert flag as
    /// int.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_RoadsReverbPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RoadsReverbPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RoadsReverbPedal_setMix(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RoadsReverbPedal_setDamp(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RoadsReverbPedal_setRoomSize(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RoadsReverbPedal_setFreq(float val);

    /// <summary>
    /// Invert is an int flag, not a float.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RoadsReverbPedal_setIsInvert(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RoadsReverbPedal_getMix();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RoadsReverbPedal_getDamp();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RoadsReverbPedal_getRoomSize();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_RoadsReverbPedal_getFreq();

    /// <summary>
    /// The invert flag reads back as int, matching its setter.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_RoadsReverbPedal_getIsInvert();

    /// <summary>
    /// This looper block has an enable pair, one gain knob, and a state switch that can be written
    /// but has no getter.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_SingleLooperPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SingleLooperPedal_setEnabled(int val);

    /// <summary>
    /// Gain is the looper's only float knob, and its getter is declared next.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SingleLooperPedal_setGain(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_SingleLooperPedal_getGain();

    /// <summary>
    /// The looper state is sent as an int index. The wrapper passes it through and does not
    /// validate it.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SingleLooperPedal_setLooperStateSwitch(int val);

    //----

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_Slo100Amp_isEnabled();

    /// <summary>
    /// This amp block has six knobs: gain, bass, middle, treble, presence and volume.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setMiddle(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setPresence(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_Slo100Amp_setVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Slo100Amp_getGain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Slo100Amp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Slo100Amp_getMiddle();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Slo100Amp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Slo100Amp_getPresence();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_Slo100Amp_getVolume();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_StockAmp_isEnabled();

    /// <summary>
    /// This amp block has preamp, treble, mid, bass and master. It spells the middle control "Mid",
    /// where most other blocks use "Middle", and the wrappers keep that spelling.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockAmp_setEnabled(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockAmp_setPreamp(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockAmp_setTreble(float val);

    /// <summary>
    /// The "Mid" spelling has to match the export name exactly, because no EntryPoint remaps it.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockAmp_setMid(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockAmp_setMaster(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_StockAmp_getPreamp();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_StockAmp_getTreble();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_StockAmp_getMid();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_StockAmp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_StockAmp_getMaster();

    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_SustainerPedal_isEnabled();

    /// <summary>
    /// This block has a single knob, sustain.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SustainerPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SustainerPedal_setSustain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_SustainerPedal_getSustain();
    //----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_TangerineAmp_isEnabled();

    /// <summary>
    /// This amp block has five float pairs: volume, treble, middle, bass and gain.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineAmp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineAmp_setVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineAmp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineAmp_setMiddle(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineAmp_setBass(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineAmp_setGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TangerineAmp_getVolume();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TangerineAmp_getTreble();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TangerineAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TangerineAmp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TangerineAmp_getGain();


    /// <summary>
    /// This block has four float pairs: tape speed, delay gain, feedback and tape age.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_TapeDelayPedal_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TapeDelayPedal_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TapeDelayPedal_setTapeSpeed(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TapeDelayPedal_setDelayGain(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TapeDelayPedal_setFeedback(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TapeDelayPedal_setTapeAge(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TapeDelayPedal_getTapeSpeed();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TapeDelayPedal_getDelayGain();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TapeDelayPedal_getFeedback();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_TapeDelayPedal_getTapeAge();

    //-----
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_VOXAC30Amp_isEnabled();

    /// <summary>
    /// This amp block has gain, treble, bass, tone cut and volume. Its interface has no middle
    /// control.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VOXAC30Amp_setEnabled(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VOXAC30Amp_setGain(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VOXAC30Amp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VOXAC30Amp_setBass(float val);
    /// <summary>
    /// Tone cut is a float knob, set and read like the tone controls around it.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VOXAC30Amp_setToneCut(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VOXAC30Amp_setVolume(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_VOXAC30Amp_getGain();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_VOXAC30Amp_getTreble();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_VOXAC30Amp_getBass();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_VOXAC30Amp_getToneCut();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_VOXAC30Amp_getVolume();
    /// <summary>
    /// After its enable pair, this amp block has a fuzz switch and seven float knobs: fuzz, gain,
    /// bass, middle, treble, presence and volume.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_WapiAmp_isEnabled();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setEnabled(int val);
    /// <summary>
    /// The fuzz switch is an int flag, kept apart from the float fuzz amount below.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setFuzzSwitch(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setFuzz(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setGain(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setBass(float val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setMiddle(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setTreble(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setPresence(float val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiAmp_setVolume(float val);

    /// <summary>
    /// The fuzz switch reads back as int, the counterpart of the int setter above.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_WapiAmp_getFuzzSwitch();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getFuzz();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getGain();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getBass();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getMiddle();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getTreble();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getPresence();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_WapiAmp_getVolume();

    //--- cabinets

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_JCM800Cabin_isEnabled();

    /// <summary>
    /// Cabinet entries expose only the enable pair. None of them has knob setters or getters in
    /// this class.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JCM800Cabin_setEnabled(int val);
    /// <summary>
    /// The cabinet entry points use "isEnable"/"setEnable" names, except JCM800Cabin, which uses
    /// "isEnabled"/"setEnabled". The public wrappers keep each spelling as it is.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_StockCabinet_isEnable();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_StockCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_CrafterCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_CrafterCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_BRARALINCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BRARALINCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_FoxCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_FoxCabinet_setEnable(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_P5550Cabinet_isEnable();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_P5550Cabinet_setEnable(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_RectoCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_RectoCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_SVTCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SVTCabinet_setEnable(int val);

    /// <summary>
    /// This native cabinet backs the public DST cabinet wrappers, so the public name does not match
    /// the export name.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AndAmp2Cabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AndAmp2Cabinet_setEnable(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_JTM45Cabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_JTM45Cabinet_setEnable(int val);
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_BassboyCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_BassboyCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_AcousticCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_AcousticCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_TangerineCabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_TangerineCabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_SLO100Cabinet_isEnable();

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_SLO100Cabinet_setEnable(int val);

    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_WapiCabinet_isEnable();
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_WapiCabinet_setEnable(int val);
    /// <summary>
    /// type is a plain int. No enum or range check sits between the caller and the native start.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VirtualGuitaristStart(int type);
    /// <summary>
    /// Stop takes no arguments and returns nothing. Its effect can only be seen through the playing
    /// query declared next.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_VirtualGuitaristStop();
    /// <summary>
    /// The playing state comes back as int rather than bool.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_isVirtualGuitaristPlaying();
    /// <summary>
    /// The native side receives a raw pointer and a length. The caller must keep the memory pinned
    /// and holding at least length ints for as long as the native code reads it.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private unsafe static extern void NATIVE_SetChainListAndLength(int* firstElement, int length);
    /// <summary>
    /// This is the standalone start of the library. InitLibrary drops its int result.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_InitLibrary();
    /// <summary>
    /// This is the library teardown. DestroyNativeLibrary calls it and ignores the status.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_DestroyLibrary();
    /// <summary>
    /// The playback state comes back as int.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_IsAudioPlaying();

    /// <summary>
    /// Returns one input meter reading per call. This class does not poll it.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_GetCurrentAudioInputLevel();

    /// <summary>
    /// This is the output meter counterpart of the input level read above.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern float NATIVE_GetCurrentAudioOutputLevel();

    /// <summary>
    /// Unlike most externs here, this one is public, so code outside the class can call it directly
    /// as well as through StopAudioStream.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    public static extern void NATIVE_stopAudioStream();

    /// <summary>
    /// The current sample rate comes back as int.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_getSampleRate();
    /// <summary>
    /// The current buffer size comes back as int.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_getBufferSize();
    /// <summary>
    /// Opens the driver's settings view from native code. DriverHasControlPanel is the matching
    /// query.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_openDeviceSettings();
    /// <summary>
    /// Declared as a 64-bit long, so the native export must return a 64-bit integer for the value
    /// to marshal correctly.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern long NATIVE_GetPreferredBufferSize();
    /// <summary>
    /// Takes three ints and returns an int status, which ApplyAudioSettings passes straight back to
    /// its caller.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_applyAudioSettings(int bufferSize_, int sampleRate_, int channelChoice_);
    /// <summary>
    /// The string-returning entry points hand back char pointers that are read with
    /// Marshal.PtrToStringAnsi. This code never frees them.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern IntPtr NATIVE_GetDeviceName(int _index);
    /// <summary>
    /// The active input channel comes back as an int index.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_getActiveChannel();
    /// <summary>
    /// The input channel count comes back as int.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_getInputChannelsCount();
    /// <summary>
    /// Returns a char pointer. GetActiveInputDevice converts it to a managed string.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern IntPtr NATIVE_getActiveInputDevice();
    /// <summary>
    /// Returns a char pointer. GetActiveOutputDevice converts it, calling this export twice.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern IntPtr NATIVE_getActiveOutputDevice();
    /// <summary>
    /// deviceName is sent as an ANSI string. SetDeviceWithName drops the int result.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_SetDeviceWithName(string deviceName);
    /// <summary>
    /// typeName is sent as an ANSI string. SetDeviceTypeWithName drops the int result.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_SetDeviceTypeWithName(string deviceTypeName);
    /// <summary>
    /// The samples array is marshalled on every call. numOfSamples is passed separately and is not
    /// checked against samples.Length here.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_playClip(int numOfSamples, float[] samples);
    /// <summary>
    /// Stops the clip started through NATIVE_playClip. VirtualGuitaristStart also calls it, through
    /// StopClip.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern void NATIVE_stopClip();
    /// <summary>
    /// The device count. ExecuteAfterEngineStarts uses it as the engine readiness probe.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_GetNumOfDevices();
    /// <summary>
    /// The count of device types, which bounds the indexes passed to GetDeviceTypeName.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_GetNumOfDeviceTypes();
    /// <summary>
    /// Returns a char pointer naming the active input device type.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern IntPtr NATIVE_getActiveInputDeviceType();
    /// <summary>
    /// Returns a char pointer naming the active output device type.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern IntPtr NATIVE_getActiveOutputDeviceType();
    /// <summary>
    /// Looks up a device type name by index and returns it as a char pointer.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern IntPtr NATIVE_GetDeviceTypeName(int _index);
    /// <summary>
    /// The count of buffer sizes offered, which bounds the index lookup below.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_GetAvailableBufferSizesCount();
    /// <summary>
    /// The count of sample rates offered, which bounds the index lookup below.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_GetAvailableSampleRatesCount();
    /// <summary>
    /// Returns one buffer size by index.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_GetAvailableBufferSizeByIndex(int _index);
    /// <summary>
    /// Returns one sample rate by index.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_GetAvailableSampleRateByIndex(int _index);
    /// <summary>
    /// Awake calls this in every run. In plugin mode InitLibrary calls it again, so it can run
    /// twice.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_InitVST();
    /// <summary>
    /// bool is marshalled with the default P/Invoke rule, which is a 4-byte Win32 BOOL.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_setPremium(bool prem);
    /// <summary>
    /// Closes the native log stream. CloseLogEngineStream drops the int status.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern int NATIVE_closeLogStream();

    /// <summary>
    /// The bool return uses the default 4-byte BOOL marshalling, so any non-zero native value reads
    /// as true.
    /// </summary>
    [DllImport("audioplugin_JaldevelAudioPlugin")]
    private static extern bool NATIVE_HasControlPanel();

    /// <summary>
    /// Returns whether plugin is used
    /// </summary>
    public bool IsPluginMode => isPluginMode;

    /// <summary>
    /// Order matters here. The IPC connection is opened first, then NATIVE_InitVST is called
    /// unconditionally, and only after that is plugin mode read from the command line. InitLibrary
    /// must come after isPlugin_Mode, because it branches on isPluginMode.
    /// </summary>
    void Awake()
    {
        // The static handle is written before any native call, so inst already points at this
        // object if a later call in this method throws. A component that reads inst in its own
        // Awake may run before this line, depending on script execution order, and would then see
        // null or an earlier instance.
        inst = this;
        // Managers.AUM gets the same reference as inst. Both point at this object until something
        // reassigns one of them.
        Managers.AUM = this;
        // The IPC status is only written into the log, so Awake goes on to start the library
        // whatever the connection call returns. The connection is opened before plugin mode is
        // read, so it is opened in both standalone and plugin runs.
        Debug.Log("InitEngineIpcConnection() " + InitEngineIpcConnection()); 
        // PlayerPrefs.GetInt returns 0 when the key is missing. On a first run, audio therefore
        // does not start here.
        int isOnboardingComplete = PlayerPrefs.GetInt("is_onboarding_shown");
        // Every run calls this and drops its int result. In plugin mode with the onboarding key at
        // 1, InitLibrary calls it again, so the native call happens twice during Awake. In
        // standalone mode it runs once, and NATIVE_InitLibrary follows.
        NATIVE_InitVST();
        // Plugin mode is read here, after the two native calls and before the onboarding check.
        // This order lets InitLibrary below and Start afterwards pick the plugin or standalone
        // path.
        isPlugin_Mode();
        // Only the exact value 1 starts audio. Any other stored value leaves the library
        // uninitialised until InitLibrary is called elsewhere.
        if (isOnboardingComplete == 1) //start audio only if onboardgin is compplete
        {
            // The int from InitLibrary is dropped. Start begins its standalone device-count
            // polling whether or not this line ran.
            InitLibrary();
        }
    }
    /// <summary>
    /// Start runs after every Awake, so isPluginMode has already been set from the command line.
    /// </summary>
    private void Start()
    {
        // Awake has already set isPluginMode by now. In plugin mode no polling coroutine starts,
        // so neither ApplySavedSettings nor the device event is triggered from this method.
        if (!isPluginMode)
        {
            // Each action gets its own polling coroutine. The two may fire in either order
            // relative to each other, but both fire only once at least one device is reported.
            StartCoroutine(ExecuteAfterEngineStarts(Managers.SETT.ApplySavedSettings));
            // The AudioDeviceEvent object is created now, and its SendEvent method is bound into
            // the delegate. The event is sent from that same object once the probe reports a
            // device.
            StartCoroutine(ExecuteAfterEngineStarts(new AudioDeviceEvent().SendEvent));
            // The standalone event is sent right away, without waiting for the engine.
            new StandaloneOpenedEvent().SendEvent();
        }
        else
        {
            // In plugin mode only the opened event is sent, and nothing waits for devices.
            new PluginOpenedEvent().SendEvent();
        }

    }
    /// <summary>
    /// Polls the device count once per second with no upper limit. It runs the action only when the
    /// count is positive. Each retry starts a fresh coroutine and lets the current one end, so
    /// exactly one poller is alive per action. If devices never appear, it keeps polling for as
    /// long as this object is active.
    /// </summary>
    IEnumerator ExecuteAfterEngineStarts(Action functionToExecute)
    {
        // Each round makes a fresh native device-count query. The count is not kept between
        // rounds.
        int devicesCount = GetDevicesCount();
        // This line is logged every round, so with no device it appears about once per second.
        Debug.Log("GetDevicesCount " + devicesCount);
        // Zero and negative counts are treated alike, so a negative native return is retried like
        // zero instead of being reported.
        if (devicesCount <= 0)
        {
            // WaitForSeconds uses scaled time, so while Time.timeScale is 0 this wait does not
            // finish and polling pauses.
            yield return new WaitForSeconds(1.0f);
            Debug.Log("waited again ");
            // StartCoroutine returns at once, so this coroutine ends right after launching the
            // next one. With one second per round, a device that first appears about 5 s after
            // Start is seen on roughly the sixth probe.
            StartCoroutine(ExecuteAfterEngineStarts(functionToExecute));
        }
        else
        {
            Debug.Log("engine initialized successfully");
            // The action runs inside this coroutine step. If it throws, Unity logs the exception
            // and this coroutine stops, and no further round is started for it.
            functionToExecute();
            // The action has already run at this point. This yield only delays the end of the
            // coroutine by one frame.
            yield return 0;
        }
    }

    /// <summary>
    /// Tears down the native library only. The IPC connection is closed separately, through
    /// DestroyEngineIpcConnection.
    /// </summary>
    public void DestroyNativeLibrary()
    {
        // The native teardown status is dropped. Polling coroutines that Start launched are not
        // stopped by this call.
        NATIVE_DestroyLibrary();
        Debug.Log("DPAudioManager OnApplicationQuit");
    }

    public void StopAudioStream()
    {
        // The extern is public too, so this wrapper and a direct NATIVE_stopAudioStream call reach
        // the same native function.
        NATIVE_stopAudioStream();
    }

    /// <summary>
    /// Scans every command-line argument, including the executable path at index 0. An exact,
    /// case-sensitive "PLUGIN_MODE" anywhere in the list switches on plugin mode. There is no way
    /// to switch it off.
    /// </summary>
    void isPlugin_Mode()
    {
        string[] args = Environment.GetCommandLineArgs();
        // Logs the argument count, the only figure here that shows how many arguments were seen.
        Debug.Log(args.Length);
        // Debug.Log on a string array prints the array's type name, not its elements, so this line
        // does not show which arguments were passed.
        Debug.Log(args);
        // The loop visits every argument and does not stop at a match. A repeated PLUGIN_MODE just
        // sets the flag true again.
        foreach (string i in args)
        {
            // String == is ordinal equality. For example, "plugin_mode", "-PLUGIN_MODE" or
            // "PLUGIN_MODE=1" all leave the flag false.
            if (i == "PLUGIN_MODE")
            {
                isPluginMode = true;
            }
        }
    }
    /// <summary>
    /// Init called once by app (UI)
    /// </summary>
    public int InitLibrary()
    {
        // This log line runs on both paths, before the branch.
        Debug.Log("init not done yet, just called");
        // In plugin mode the result of NATIVE_InitVST is returned. In standalone mode the native
        // result is dropped and 0 is always returned, so a 0 does not prove success.
        if (isPluginMode)
        {
            // This is the call whose int reaches the caller. When InitLibrary is reached from
            // Awake, the same native call has already run once there.
            return NATIVE_InitVST();
        }
        else
        {
            // The status of the standalone start is dropped, and the fixed 0 below is returned
            // whatever it was.
            NATIVE_InitLibrary();
            return 0;
        }
    }

    public int InitEngineIpcConnection()
    {
        // Returns the native status unchanged. Awake only logs it.
        return NATIVE_COMMUNICATION_INIT_CONNECTION();
    }
    public int DestroyEngineIpcConnection()
    {
        // Returns the native status unchanged. Neither Awake nor DestroyNativeLibrary calls this
        // method.
        return NATIVE_COMMUNICATION_DESTROY_CONNECTION();
    }
    /// <summary>
    /// Sends the chain config produced by Managers.PRE and returns the native status as it is.
    /// Managers.PRE must already be set when this is called.
    /// </summary>
    public int SendCurrentChainToEngineOverIpc()
    {
        // getChainConfig runs at send time, so the string describes the chain as Managers.PRE
        // holds it at that moment. The native status is returned without being interpreted.
        return NATIVE_COMMUNICATION_SEND_TO_ENGINE(Managers.PRE.getChainConfig());
    }

    // Generated methods below:
    public int NoiseGatePedal_isEnabled()
    {
        // The public wrappers are instance methods over static externs, so callers reach them
        // through an instance such as inst or Managers.AUM. The enable flag comes back as the
        // native int, with no mapping to bool.
        return NATIVE_NoiseGatePedal_isEnabled();
    }

    public void NoiseGatePedal_setEnabled(int val)
    {
        // The int goes straight to the native enable call. Mapping a toggle to a particular int
        // value is left to the caller.
        NATIVE_NoiseGatePedal_setEnabled(val);
    }

    public void NoiseGatePedal_setAttack(float val)
    {
        // Attack is forwarded unchanged, with no clamping or unit conversion.
        NATIVE_NoiseGatePedal_setAttack(val);
    }

    public void NoiseGatePedal_setReleaseValue(float val)
    {
    }

    public void NoiseGatePedal_setThreshold(float val)
    {
        // Threshold is forwarded unchanged, with no clamping or unit conversion.
        NATIVE_NoiseGatePedal_setThreshold(val);
    }

    public float NoiseGatePedal_getAttack()
    {
        // Reads the attack value currently held by the native side.
        return NATIVE_NoiseGatePedal_getAttack();
    }

    public float NoiseGatePedal_getReleaseValue()
    {
        return NATIVE_NoiseGatePedal_getReleaseValue();
    }

    public float NoiseGatePedal_getThreshold()
    {
        // Reads the threshold currently held by the native side.
        return NATIVE_NoiseGatePedal_getThreshold();
    }






    public int MetalHeadPedal_isEnabled()
    {
        // Returns the native enable flag for this block as int.
        return NATIVE_MetalHeadPedal_isEnabled();
    }

    public void MetalHeadPedal_setEnabled(int val)
    {
        // The int is forwarded unchanged.
        NATIVE_MetalHeadPedal_setEnabled(val);
    }
    /// <summary>
    /// "OddDist" is a second name for the distortion control. Both names read and write the same
    /// native value.
    /// </summary>
    public float MetalHeadPedal_getOddDist()
    {
        // Calls the public wrapper rather than the extern, so any change to
        // MetalHeadPedal_getDistortion also changes what this alias returns.
        return MetalHeadPedal_getDistortion();
    }
    public void MetalHeadPedal_setOddDist(float val)
    {
        MetalHeadPedal_setDistortion(val);//distortion = odd dist!!!!
    }
    public void MetalHeadPedal_setBright(float val)
    {
        // Bright is forwarded unchanged.
        NATIVE_MetalHeadPedal_setBright(val);
    }

    public void MetalHeadPedal_setTight(float val)
    {
        // Tight is forwarded unchanged.
        NATIVE_MetalHeadPedal_setTight(val);
    }

    public void MetalHeadPedal_setDistortion(float val)
    {//distortion = odd dist!!!!
        NATIVE_MetalHeadPedal_setDistortion(val);
    }

    public void MetalHeadPedal_setLevel(float val)
    {
        // Level is forwarded unchanged.
        NATIVE_MetalHeadPedal_setLevel(val);
    }

    public float MetalHeadPedal_getBright()
    {
        return NATIVE_MetalHeadPedal_getBright();
    }

    public float MetalHeadPedal_getTight()
    {
        return NATIVE_MetalHeadPedal_getTight();
    }

    public float MetalHeadPedal_getDistortion()
    {
        // Returns the same native value that MetalHeadPedal_getOddDist returns.
        return NATIVE_MetalHeadPedal_getDistortion();
    }

    public float MetalHeadPedal_getLevel()
    {
        return NATIVE_MetalHeadPedal_getLevel();
    }






    public int ChorusPedal_isEnabled()
    {
        // Returns the native enable flag for this block as int.
        return NATIVE_ChorusPedal_isEnabled();
    }

    public void ChorusPedal_setEnabled(int val)
    {
        NATIVE_ChorusPedal_setEnabled(val);
    }

    public void ChorusPedal_setDepth(float val)
    {
        // Depth is forwarded unchanged.
        NATIVE_ChorusPedal_setDepth(val);
    }

    public void ChorusPedal_setSpeed(float val)
    {
        NATIVE_ChorusPedal_setSpeed(val);
    }

    public void ChorusPedal_setMix(float val)
    {
        // Mix is sent as one float. The wrapper does not split it into separate wet and dry
        // values.
        NATIVE_ChorusPedal_setMix(val);
    }

    public float ChorusPedal_getDepth()
    {
        return NATIVE_ChorusPedal_getDepth();
    }

    public float ChorusPedal_getSpeed()
    {
        return NATIVE_ChorusPedal_getSpeed();
    }

    public float ChorusPedal_getMix()
    {
        // Reads the mix value currently held by the native side.
        return NATIVE_ChorusPedal_getMix();
    }






    public int Equalizer5BandPedal_isEnabled()
    {
        // Returns the native enable flag for the equalizer as int.
        return NATIVE_Equalizer5BandPedal_isEnabled();
    }

    public void Equalizer5BandPedal_setEnabled(int val)
    {
        NATIVE_Equalizer5BandPedal_setEnabled(val);
    }

    public void Equalizer5BandPedal_setVolume(float val)
    {
        // Volume is set separately from the five band gains below.
        NATIVE_Equalizer5BandPedal_setVolume(val);
    }

    public void Equalizer5BandPedal_setBand80(float val)
    {
        // Each band has its own setter, and no call sets them together, so restoring a full
        // equalizer state takes six calls: five bands plus volume.
        NATIVE_Equalizer5BandPedal_setBand80(val);
    }

    public void Equalizer5BandPedal_setBand240(float val)
    {
        NATIVE_Equalizer5BandPedal_setBand240(val);
    }

    public void Equalizer5BandPedal_setBand750(float val)
    {
        NATIVE_Equalizer5BandPedal_setBand750(val);
    }

    public void Equalizer5BandPedal_setBand2200(float val)
    {
        NATIVE_Equalizer5BandPedal_setBand2200(val);
    }

    public void Equalizer5BandPedal_setBand6600(float val)
    {
        NATIVE_Equalizer5BandPedal_setBand6600(val);
    }

    public float Equalizer5BandPedal_getVolume()
    {
        return NATIVE_Equalizer5BandPedal_getVolume();
    }

    public float Equalizer5BandPedal_getBand80()
    {
        // The band getters mirror the setters above one for one, so a save-and-restore loop can
        // pair them by frequency.
        return NATIVE_Equalizer5BandPedal_getBand80();
    }

    public float Equalizer5BandPedal_getBand240()
    {
        return NATIVE_Equalizer5BandPedal_getBand240();
    }

    public float Equalizer5BandPedal_getBand750()
    {
        return NATIVE_Equalizer5BandPedal_getBand750();
    }

    public float Equalizer5BandPedal_getBand2200()
    {
        return NATIVE_Equalizer5BandPedal_getBand2200();
    }

    public float Equalizer5BandPedal_getBand6600()
    {
        return NATIVE_Equalizer5BandPedal_getBand6600();
    }






    public int PhaseShifterPedal_isEnabled()
    {
        // Returns the native enable flag for the phase shifter as int.
        return NATIVE_PhaseShifterPedal_isEnabled();
    }

    public void PhaseShifterPedal_setEnabled(int val)
    {
        NATIVE_PhaseShifterPedal_setEnabled(val);
    }

    public void PhaseShifterPedal_setDepth(float val)
    {
        NATIVE_PhaseShifterPedal_setDepth(val);
    }

    public void PhaseShifterPedal_setLevel(float val)
    {
        NATIVE_PhaseShifterPedal_setLevel(val);
    }

    public void PhaseShifterPedal_setRate(float val)
    {
        // Rate is forwarded unchanged. Its unit is decided on the native side.
        NATIVE_PhaseShifterPedal_setRate(val);
    }

    public float PhaseShifterPedal_getDepth()
    {
        return NATIVE_PhaseShifterPedal_getDepth();
    }

    public float PhaseShifterPedal_getLevel()
    {
        return NATIVE_PhaseShifterPedal_getLevel();
    }

    public float PhaseShifterPedal_getRate()
    {
        return NATIVE_PhaseShifterPedal_getRate();
    }






    public int PitchShifterPedal_isEnabled()
    {
        // Returns the native enable flag for the pitch shifter as int.
        return NATIVE_PitchShifterPedal_isEnabled();
    }

    public void PitchShifterPedal_setEnabled(int val)
    {
        NATIVE_PitchShifterPedal_setEnabled(val);
    }

    public void PitchShifterPedal_setMix(float val)
    {
        // Mix is the only float control of this block.
        NATIVE_PitchShifterPedal_setMix(val);
    }

    public void PitchShifterPedal_setShift(int val)
    {
        NATIVE_PitchShifterPedal_setShift(val);
    }

    public float PitchShifterPedal_getMix()
    {
        return NATIVE_PitchShifterPedal_getMix();
    }

    public int PitchShifterPedal_getShift()
    {
        // Returns the shift read from the native side, not from a managed copy.
        return NATIVE_PitchShifterPedal_getShift();
    }

    public int RoadsReverbPedal_isEnabled()
    {
        // Returns the native enable flag for this reverb as int.
        return NATIVE_RoadsReverbPedal_isEnabled();
    }

    public void RoadsReverbPedal_setEnabled(int val)
    {
        NATIVE_RoadsReverbPedal_setEnabled(val);
    }

    public void RoadsReverbPedal_setMix(float val)
    {
        NATIVE_RoadsReverbPedal_setMix(val);
    }

    public void RoadsReverbPedal_setDamp(float val)
    {
        NATIVE_RoadsReverbPedal_setDamp(val);
    }

    public void RoadsReverbPedal_setRoomSize(float val)
    {
        NATIVE_RoadsReverbPedal_setRoomSize(val);
    }

    public void RoadsReverbPedal_setFreq(float val)
    {
        // Freq is forwarded unchanged. Its unit is decided on the native side.
        NATIVE_RoadsReverbPedal_setFreq(val);
    }

    public void RoadsReverbPedal_setIsInvert(int val)
    {
        // The invert flag is forwarded unchanged as int.
        NATIVE_RoadsReverbPedal_setIsInvert(val);
    }

    public float RoadsReverbPedal_getMix()
    {
        return NATIVE_RoadsReverbPedal_getMix();
    }

    public float RoadsReverbPedal_getDamp()
    {
        return NATIVE_RoadsReverbPedal_getDamp();
    }

    public float RoadsReverbPedal_getRoomSize()
    {
        return NATIVE_RoadsReverbPedal_getRoomSize();
    }

    public float RoadsReverbPedal_getFreq()
    {
        return NATIVE_RoadsReverbPedal_getFreq();
    }

    public int RoadsReverbPedal_getIsInvert()
    {
        // Returns the invert flag as int, unchanged from the native call.
        return NATIVE_RoadsReverbPedal_getIsInvert();
    }

    public int FlangumXPedal_isEnabled()
    {
        // Returns the native enable flag for this block as int.
        return NATIVE_FlangumXPedal_isEnabled();
    }

    public void FlangumXPedal_setEnabled(int val)
    {
        NATIVE_FlangumXPedal_setEnabled(val);
    }

    public void FlangumXPedal_setDepth(float val)
    {
        NATIVE_FlangumXPedal_setDepth(val);
    }

    public void FlangumXPedal_setLevel(float val)
    {
        NATIVE_FlangumXPedal_setLevel(val);
    }

    public void FlangumXPedal_setRate(float val)
    {
        // Rate is forwarded unchanged.
        NATIVE_FlangumXPedal_setRate(val);
    }

    public float FlangumXPedal_getDepth()
    {
        return NATIVE_FlangumXPedal_getDepth();
    }

    public float FlangumXPedal_getLevel()
    {
        return NATIVE_FlangumXPedal_getLevel();
    }

    public float FlangumXPedal_getRate()
    {
        return NATIVE_FlangumXPedal_getRate();
    }

    public int FullBlastPedal_isEnabled()
    {
        // Returns the native enable flag for this block as int.
        return NATIVE_FullBlastPedal_isEnabled();
    }

    public void FullBlastPedal_setEnabled(int val)
    {
        NATIVE_FullBlastPedal_setEnabled(val);
    }

    public void FullBlastPedal_setLevel(float val)
    {
        NATIVE_FullBlastPedal_setLevel(val);
    }

    public void FullBlastPedal_setDistortion(float val)
    {
        // Distortion is forwarded unchanged.
        NATIVE_FullBlastPedal_setDistortion(val);
    }

    public void FullBlastPedal_setTone(float val)
    {
        NATIVE_FullBlastPedal_setTone(val);
    }

    public float FullBlastPedal_getLevel()
    {
        return NATIVE_FullBlastPedal_getLevel();
    }

    public float FullBlastPedal_getDistortion()
    {
        return NATIVE_FullBlastPedal_getDistortion();
    }

    public float FullBlastPedal_getTone()
    {
        return NATIVE_FullBlastPedal_getTone();
    }

    public int OctaverPedal_isEnabled()
    {
        // Returns the native enable flag for the octave block as int.
        return NATIVE_OctaverPedal_isEnabled();
    }

    public void OctaverPedal_setEnabled(int val)
    {
        NATIVE_OctaverPedal_setEnabled(val);
    }

    public void OctaverPedal_setDry(float val)
    {
        // The dry level is set on its own, separately from the two octave levels.
        NATIVE_OctaverPedal_setDry(val);
    }

    public void OctaverPedal_setOctave1(float val)
    {
        NATIVE_OctaverPedal_setOctave1(val);
    }

    public void OctaverPedal_setOctave2(float val)
    {
        NATIVE_OctaverPedal_setOctave2(val);
    }

    public float OctaverPedal_getDry()
    {
        return NATIVE_OctaverPedal_getDry();
    }

    public float OctaverPedal_getOctave1()
    {
        return NATIVE_OctaverPedal_getOctave1();
    }

    public float OctaverPedal_getOctave2()
    {
        return NATIVE_OctaverPedal_getOctave2();
    }

    public int OD808Pedal_isEnabled()
    {
        // Returns the native enable flag for this overdrive as int.
        return NATIVE_OD808Pedal_isEnabled();
    }

    public void OD808Pedal_setEnabled(int val)
    {
        NATIVE_OD808Pedal_setEnabled(val);
    }

    public void OD808Pedal_setTone(float val)
    {
        NATIVE_OD808Pedal_setTone(val);
    }

    public void OD808Pedal_setOverdrive(float val)
    {
        NATIVE_OD808Pedal_setOverdrive(val);
    }

    public void OD808Pedal_setBalance(float val)
    {
        // Balance is forwarded unchanged.
        NATIVE_OD808Pedal_setBalance(val);
    }

    public float OD808Pedal_getTone()
    {
        return NATIVE_OD808Pedal_getTone();
    }

    public float OD808Pedal_getOverdrive()
    {
        return NATIVE_OD808Pedal_getOverdrive();
    }

    public float OD808Pedal_getBalance()
    {
        return NATIVE_OD808Pedal_getBalance();
    }

    public int OverdrivePedal_isEnabled()
    {
        // Returns the native enable flag for the second overdrive block as int.
        return NATIVE_OverdrivePedal_isEnabled();
    }

    public void OverdrivePedal_setEnabled(int val)
    {
        NATIVE_OverdrivePedal_setEnabled(val);
    }

    public void OverdrivePedal_setDistortion(float val)
    {
        NATIVE_OverdrivePedal_setDistortion(val);
    }

    public void OverdrivePedal_setLevel(float val)
    {
        NATIVE_OverdrivePedal_setLevel(val);
    }

    public void OverdrivePedal_setTone(float val)
    {
        NATIVE_OverdrivePedal_setTone(val);
    }

    public float OverdrivePedal_getDistortion()
    {
        return NATIVE_OverdrivePedal_getDistortion();
    }

    public float OverdrivePedal_getLevel()
    {
        return NATIVE_OverdrivePedal_getLevel();
    }

    public float OverdrivePedal_getTone()
    {
        return NATIVE_OverdrivePedal_getTone();
    }

    public int ReverbPedal_isEnabled()
    {
        // Returns the native enable flag for this reverb as int.
        return NATIVE_ReverbPedal_isEnabled();
    }

    public void ReverbPedal_setEnabled(int val)
    {
        NATIVE_ReverbPedal_setEnabled(val);
    }

    public void ReverbPedal_setRoomSize(float val)
    {
        NATIVE_ReverbPedal_setRoomSize(val);
    }

    public void ReverbPedal_setWetDry(float val)
    {
        // Wet/dry is sent as one float.
        NATIVE_ReverbPedal_setWetDry(val);
    }

    public void ReverbPedal_setDamp(float val)
    {
        NATIVE_ReverbPedal_setDamp(val);
    }

    public float ReverbPedal_getRoomSize()
    {
        return NATIVE_ReverbPedal_getRoomSize();
    }

    public float ReverbPedal_getWetDry()
    {
        return NATIVE_ReverbPedal_getWetDry();
    }

    public float ReverbPedal_getDamp()
    {
        return NATIVE_ReverbPedal_getDamp();
    }

    public int AutoWahPedal_isEnabled()
    {
        // Returns the native enable flag for the auto-wah as int.
        return NATIVE_AutoWahPedal_isEnabled();
    }

    public void AutoWahPedal_setEnabled(int val)
    {
        NATIVE_AutoWahPedal_setEnabled(val);
    }

    public void AutoWahPedal_setWah(float val)
    {
        // Wah is forwarded unchanged.
        NATIVE_AutoWahPedal_setWah(val);
    }

    public void AutoWahPedal_setLevel(float val)
    {
        NATIVE_AutoWahPedal_setLevel(val);
    }

    public float AutoWahPedal_getWah()
    {
        return NATIVE_AutoWahPedal_getWah();
    }

    public float AutoWahPedal_getLevel()
    {
        return NATIVE_AutoWahPedal_getLevel();
    }

    public int CompressorPedal_isEnabled()
    {
        // Returns the native enable flag for the compressor as int.
        return NATIVE_CompressorPedal_isEnabled();
    }

    public void CompressorPedal_setEnabled(int val)
    {
        NATIVE_CompressorPedal_setEnabled(val);
    }

    public void CompressorPedal_setThreshold(float val)
    {
        NATIVE_CompressorPedal_setThreshold(val);
    }

    public void CompressorPedal_setMakeupGain(float val)
    {
        NATIVE_CompressorPedal_setMakeupGain(val);
    }

    public void CompressorPedal_setReleaseValue(float val)
    {
        NATIVE_CompressorPedal_setReleaseValue(val);
    }

    public void CompressorPedal_setAttack(float val)
    {
        NATIVE_CompressorPedal_setAttack(val);
    }

    public void CompressorPedal_setRatio(float val)
    {
        // Ratio is forwarded unchanged as one float.
        NATIVE_CompressorPedal_setRatio(val);
    }

    public float CompressorPedal_getThreshold()
    {
        return NATIVE_CompressorPedal_getThreshold();
    }

    public float CompressorPedal_getMakeupGain()
    {
        return NATIVE_CompressorPedal_getMakeupGain();
    }

    public float CompressorPedal_getReleaseValue()
    {
        return NATIVE_CompressorPedal_getReleaseValue();
    }

    public float CompressorPedal_getAttack()
    {
        return NATIVE_CompressorPedal_getAttack();
    }

    public float CompressorPedal_getRatio()
    {
        return NATIVE_CompressorPedal_getRatio();
    }

    public int DelayPedal_isEnabled()
    {
        // Returns the native enable flag for the delay as int.
        return NATIVE_DelayPedal_isEnabled();
    }

    public void DelayPedal_setEnabled(int val)
    {
        NATIVE_DelayPedal_setEnabled(val);
    }

    public void DelayPedal_setDelayTime(float val)
    {
        // The delay time is forwarded unchanged.
        NATIVE_DelayPedal_setDelayTime(val);
    }

    public void DelayPedal_setFeedback(float val)
    {
        NATIVE_DelayPedal_setFeedback(val);
    }

    public void DelayPedal_setMix(float val)
    {
        NATIVE_DelayPedal_setMix(val);
    }

    public float DelayPedal_getDelayTime()
    {
        return NATIVE_DelayPedal_getDelayTime();
    }

    public float DelayPedal_getFeedback()
    {
        return NATIVE_DelayPedal_getFeedback();
    }

    public float DelayPedal_getMix()
    {
        return NATIVE_DelayPedal_getMix();
    }

    public int TapeDelayPedal_isEnabled()
    {
        // Returns the native enable flag for the tape delay as int.
        return NATIVE_TapeDelayPedal_isEnabled();
    }

    public void TapeDelayPedal_setEnabled(int val)
    {
        NATIVE_TapeDelayPedal_setEnabled(val);
    }

    public void TapeDelayPedal_setTapeSpeed(float val)
    {
        // Tape speed is forwarded unchanged.
        NATIVE_TapeDelayPedal_setTapeSpeed(val);
    }

    public void TapeDelayPedal_setDelayGain(float val)
    {
        NATIVE_TapeDelayPedal_setDelayGain(val);
    }

    public void TapeDelayPedal_setFeedback(float val)
    {
        NATIVE_TapeDelayPedal_setFeedback(val);
    }

    public void TapeDelayPedal_setTapeAge(float val)
    {
        NATIVE_TapeDelayPedal_setTapeAge(val);
    }

    public float TapeDelayPedal_getTapeSpeed()
    {
        return NATIVE_TapeDelayPedal_getTapeSpeed();
    }

    public float TapeDelayPedal_getDelayGain()
    {
        return NATIVE_TapeDelayPedal_getDelayGain();
    }

    public float TapeDelayPedal_getFeedback()
    {
        return NATIVE_TapeDelayPedal_getFeedback();
    }

    public float TapeDelayPedal_getTapeAge()
    {
        return NATIVE_TapeDelayPedal_getTapeAge();
    }

    public int DizzyLobsterPedal_isEnabled()
    {
        // Returns the native enable flag for this two-knob block as int.
        return NATIVE_DizzyLobsterPedal_isEnabled();
    }

    public void DizzyLobsterPedal_setEnabled(int val)
    {
        NATIVE_DizzyLobsterPedal_setEnabled(val);
    }

    public void DizzyLobsterPedal_setDepth(float val)
    {
        NATIVE_DizzyLobsterPedal_setDepth(val);
    }

    public void DizzyLobsterPedal_setSpeed(float val)
    {
        NATIVE_DizzyLobsterPedal_setSpeed(val);
    }

    public float DizzyLobsterPedal_getDepth()
    {
        return NATIVE_DizzyLobsterPedal_getDepth();
    }

    public float DizzyLobsterPedal_getSpeed()
    {
        return NATIVE_DizzyLobsterPedal_getSpeed();
    }

    public int SingleLooperPedal_isEnabled()
    {
        // Returns the native enable flag for the looper as int.
        return NATIVE_SingleLooperPedal_isEnabled();
    }

    public void SingleLooperPedal_setEnabled(int val)
    {
        NATIVE_SingleLooperPedal_setEnabled(val);
    }

    public void SingleLooperPedal_setGain(float val)
    {
        NATIVE_SingleLooperPedal_setGain(val);
    }

    public float SingleLooperPedal_getGain()
    {
        return NATIVE_SingleLooperPedal_getGain();
    }

    public void SingleLooperPedal_setLooperStateSwitch(int enumIndex)
    {
        // The state index is sent as given. The looper has no getter, so the managed side cannot
        // read back which state is active.
        NATIVE_SingleLooperPedal_setLooperStateSwitch(enumIndex);
    }

    public int SustainerPedal_isEnabled()
    {
        // Returns the native enable flag for the sustainer as int.
        return NATIVE_SustainerPedal_isEnabled();
    }

    public void SustainerPedal_setEnabled(int val)
    {
        NATIVE_SustainerPedal_setEnabled(val);
    }

    public void SustainerPedal_setSustain(float val)
    {
        NATIVE_SustainerPedal_setSustain(val);
    }

    public float SustainerPedal_getSustain()
    {
        return NATIVE_SustainerPedal_getSustain();
    }

    public void DrMuffinPedal_setEnabled(int val)
    {
        // In this block the enable setter is declared before the getter, but it behaves the same
        // as in the other blocks.
        NATIVE_DrMuffinPedal_setEnabled(val);
    }

    public int DrMuffinPedal_isEnabled()
    {
        return NATIVE_DrMuffinPedal_isEnabled();
    }

    public void DrMuffinPedal_setSustain(float val)
    {
        NATIVE_DrMuffinPedal_setSustain(val);
    }

    public float DrMuffinPedal_getSustain()
    {
        return NATIVE_DrMuffinPedal_getSustain();
    }

    public void DrMuffinPedal_setLevel(float val)
    {
        NATIVE_DrMuffinPedal_setLevel(val);
    }

    public float DrMuffinPedal_getLevel()
    {
        return NATIVE_DrMuffinPedal_getLevel();
    }

    public void DrMuffinPedal_setTone(float val)
    {
        NATIVE_DrMuffinPedal_setTone(val);
    }

    public float DrMuffinPedal_getTone()
    {
        return NATIVE_DrMuffinPedal_getTone();
    }

    public int JCM800Amp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_JCM800Amp_isEnabled();
    }

    public void JCM800Amp_setEnabled(int val)
    {
        NATIVE_JCM800Amp_setEnabled(val);
    }

    public void JCM800Amp_setBass(float val)
    {
        NATIVE_JCM800Amp_setBass(val);
    }

    public void JCM800Amp_setMiddle(float val)
    {
        NATIVE_JCM800Amp_setMiddle(val);
    }

    public void JCM800Amp_setTreble(float val)
    {
        NATIVE_JCM800Amp_setTreble(val);
    }

    public void JCM800Amp_setMaster(float val)
    {
        NATIVE_JCM800Amp_setMaster(val);
    }

    public void JCM800Amp_setPresence(float val)
    {
        NATIVE_JCM800Amp_setPresence(val);
    }

    public void JCM800Amp_setPreamp(float val)
    {
        // Preamp is forwarded unchanged.
        NATIVE_JCM800Amp_setPreamp(val);
    }

    public float JCM800Amp_getBass()
    {
        return NATIVE_JCM800Amp_getBass();
    }

    public float JCM800Amp_getMiddle()
    {
        return NATIVE_JCM800Amp_getMiddle();
    }

    public float JCM800Amp_getTreble()
    {
        return NATIVE_JCM800Amp_getTreble();
    }

    public float JCM800Amp_getMaster()
    {
        return NATIVE_JCM800Amp_getMaster();
    }

    public float JCM800Amp_getPresence()
    {
        return NATIVE_JCM800Amp_getPresence();
    }

    public float JCM800Amp_getPreamp()
    {
        return NATIVE_JCM800Amp_getPreamp();
    }

    public int AcousticAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_AcousticAmp_isEnabled();
    }

    public void AcousticAmp_setEnabled(int val)
    {
        NATIVE_AcousticAmp_setEnabled(val);
    }

    public void AcousticAmp_setVolume(float val)
    {
        NATIVE_AcousticAmp_setVolume(val);
    }

    public void AcousticAmp_setBass(float val)
    {
        NATIVE_AcousticAmp_setBass(val);
    }

    public void AcousticAmp_setMiddle(float val)
    {
        NATIVE_AcousticAmp_setMiddle(val);
    }

    public void AcousticAmp_setTreble(float val)
    {
        NATIVE_AcousticAmp_setTreble(val);
    }

    public void AcousticAmp_setAntiFeedback(float val)
    {
        // Anti-feedback is forwarded unchanged.
        NATIVE_AcousticAmp_setAntiFeedback(val);
    }

    public float AcousticAmp_getVolume()
    {
        return NATIVE_AcousticAmp_getVolume();
    }

    public float AcousticAmp_getBass()
    {
        return NATIVE_AcousticAmp_getBass();
    }

    public float AcousticAmp_getMiddle()
    {
        return NATIVE_AcousticAmp_getMiddle();
    }

    public float AcousticAmp_getTreble()
    {
        return NATIVE_AcousticAmp_getTreble();
    }

    public float AcousticAmp_getAntiFeedback()
    {
        return NATIVE_AcousticAmp_getAntiFeedback();
    }

    public int AmpegSvtAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_AmpegSvtAmp_isEnabled();
    }

    public void AmpegSvtAmp_setEnabled(int val)
    {
        NATIVE_AmpegSvtAmp_setEnabled(val);
    }

    public void AmpegSvtAmp_setVolume(float val)
    {
        NATIVE_AmpegSvtAmp_setVolume(val);
    }

    public void AmpegSvtAmp_setBass(float val)
    {
        NATIVE_AmpegSvtAmp_setBass(val);
    }

    public void AmpegSvtAmp_setMiddle(float val)
    {
        NATIVE_AmpegSvtAmp_setMiddle(val);
    }

    public void AmpegSvtAmp_setTreble(float val)
    {
        NATIVE_AmpegSvtAmp_setTreble(val);
    }

    public void AmpegSvtAmp_setBright(int val)
    {
        // The public name drops "Enabled", but the call reaches the native bright-switch setter
        // with the int unchanged.
        NATIVE_AmpegSvtAmp_setBrightEnabled(val);
    }
    public void AmpegSvtAmp_setUltraHigh(int val)
    {
        // The int is forwarded to the ultra-high switch unchanged.
        NATIVE_AmpegSvtAmp_setUltraHighEnabled(val);
    }
    public void AmpegSvtAmp_setUltraLow(int val)
    {
        // The int is forwarded to the ultra-low switch unchanged.
        NATIVE_AmpegSvtAmp_setUltraLowEnabled(val);
    }

    public float AmpegSvtAmp_getVolume()
    {
        return NATIVE_AmpegSvtAmp_getVolume();
    }

    public float AmpegSvtAmp_getBass()
    {
        return NATIVE_AmpegSvtAmp_getBass();
    }

    public float AmpegSvtAmp_getMiddle()
    {
        return NATIVE_AmpegSvtAmp_getMiddle();
    }

    public float AmpegSvtAmp_getTreble()
    {
        return NATIVE_AmpegSvtAmp_getTreble();
    }

    public int AmpegSvtAmp_getBright()
    {
        // Returns the bright switch state as the native int.
        return NATIVE_AmpegSvtAmp_getBrightEnabled();
    }
    public int AmpegSvtAmp_getUltraHigh()
    {
        return NATIVE_AmpegSvtAmp_getUltraHighEnabled();
    }
    public int AmpegSvtAmp_getUltraLow()
    {
        return NATIVE_AmpegSvtAmp_getUltraLowEnabled();
    }

    public int AndAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_AndAmp_isEnabled();
    }

    public void AndAmp_setEnabled(int val)
    {
        NATIVE_AndAmp_setEnabled(val);
    }

    public void AndAmp_setGain(float val)
    {
        // Gain is forwarded unchanged.
        NATIVE_AndAmp_setGain(val);
    }

    public void AndAmp_setBass(float val)
    {
        NATIVE_AndAmp_setBass(val);
    }

    public void AndAmp_setMiddle(float val)
    {
        NATIVE_AndAmp_setMiddle(val);
    }

    public void AndAmp_setTreble(float val)
    {
        NATIVE_AndAmp_setTreble(val);
    }

    public void AndAmp_setVolume(float val)
    {
        NATIVE_AndAmp_setVolume(val);
    }

    public void AndAmp_setPresence(float val)
    {
        NATIVE_AndAmp_setPresence(val);
    }

    public float AndAmp_getGain()
    {
        return NATIVE_AndAmp_getGain();
    }

    public float AndAmp_getBass()
    {
        return NATIVE_AndAmp_getBass();
    }

    public float AndAmp_getMiddle()
    {
        return NATIVE_AndAmp_getMiddle();
    }

    public float AndAmp_getTreble()
    {
        return NATIVE_AndAmp_getTreble();
    }

    public float AndAmp_getVolume()
    {
        return NATIVE_AndAmp_getVolume();
    }

    public float AndAmp_getPresence()
    {
        return NATIVE_AndAmp_getPresence();
    }


    public int BraralinAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_BraralinAmp_isEnabled();
    }

    public void BraralinAmp_setEnabled(int val)
    {
        NATIVE_BraralinAmp_setEnabled(val);
    }

    public void BraralinAmp_setGain(float val)
    {
        // Gain is forwarded unchanged.
        NATIVE_BraralinAmp_setGain(val);
    }

    public void BraralinAmp_setBass(float val)
    {
        NATIVE_BraralinAmp_setBass(val);
    }

    public void BraralinAmp_setMiddle(float val)
    {
        NATIVE_BraralinAmp_setMiddle(val);
    }

    public void BraralinAmp_setTreble(float val)
    {
        NATIVE_BraralinAmp_setTreble(val);
    }

    public void BraralinAmp_setVolume(float val)
    {
        NATIVE_BraralinAmp_setVolume(val);
    }

    public void BraralinAmp_setPresence(float val)
    {
        NATIVE_BraralinAmp_setPresence(val);
    }

    public float BraralinAmp_getGain()
    {
        return NATIVE_BraralinAmp_getGain();
    }

    public float BraralinAmp_getBass()
    {
        return NATIVE_BraralinAmp_getBass();
    }

    public float BraralinAmp_getMiddle()
    {
        return NATIVE_BraralinAmp_getMiddle();
    }

    public float BraralinAmp_getTreble()
    {
        return NATIVE_BraralinAmp_getTreble();
    }

    public float BraralinAmp_getVolume()
    {
        return NATIVE_BraralinAmp_getVolume();
    }

    public float BraralinAmp_getPresence()
    {
        return NATIVE_BraralinAmp_getPresence();
    }


    public int CrafterAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_CrafterAmp_isEnabled();
    }

    public void CrafterAmp_setEnabled(int val)
    {
        NATIVE_CrafterAmp_setEnabled(val);
    }

    public void CrafterAmp_setPreamp(float val)
    {
        // Preamp is forwarded unchanged.
        NATIVE_CrafterAmp_setPreamp(val);
    }

    public void CrafterAmp_setBass(float val)
    {
        NATIVE_CrafterAmp_setBass(val);
    }

    public void CrafterAmp_setMiddle(float val)
    {
        NATIVE_CrafterAmp_setMiddle(val);
    }

    public void CrafterAmp_setTreble(float val)
    {
        NATIVE_CrafterAmp_setTreble(val);
    }

    public void CrafterAmp_setVolume(float val)
    {
        NATIVE_CrafterAmp_setVolume(val);
    }

    public float CrafterAmp_getPreamp()
    {
        return NATIVE_CrafterAmp_getPreamp();
    }

    public float CrafterAmp_getBass()
    {
        return NATIVE_CrafterAmp_getBass();
    }

    public float CrafterAmp_getMiddle()
    {
        return NATIVE_CrafterAmp_getMiddle();
    }

    public float CrafterAmp_getTreble()
    {
        return NATIVE_CrafterAmp_getTreble();
    }

    public float CrafterAmp_getVolume()
    {
        return NATIVE_CrafterAmp_getVolume();
    }

    public int FenderBassManAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_FenderBassManAmp_isEnabled();
    }

    public void FenderBassManAmp_setEnabled(int val)
    {
        NATIVE_FenderBassManAmp_setEnabled(val);
    }

    public void FenderBassManAmp_setNormalVolume(float val)
    {
        // The normal channel volume is forwarded unchanged.
        NATIVE_FenderBassManAmp_setNormalVolume(val);
    }

    public void FenderBassManAmp_setBrightVolume(float val)
    {
        NATIVE_FenderBassManAmp_setBrightVolume(val);
    }

    public void FenderBassManAmp_setBassVolume(float val)
    {
        NATIVE_FenderBassManAmp_setBassVolume(val);
    }

    public void FenderBassManAmp_setMiddleVolume(float val)
    {
        NATIVE_FenderBassManAmp_setMiddleVolume(val);
    }

    public void FenderBassManAmp_setTrebleVolume(float val)
    {
        NATIVE_FenderBassManAmp_setTrebleVolume(val);
    }

    public void FenderBassManAmp_setPresenceVolume(float val)
    {
        NATIVE_FenderBassManAmp_setPresenceVolume(val);
    }

    public float FenderBassManAmp_getNormalVolume()
    {
        return NATIVE_FenderBassManAmp_getNormalVolume();
    }

    public float FenderBassManAmp_getBrightVolume()
    {
        return NATIVE_FenderBassManAmp_getBrightVolume();
    }

    public float FenderBassManAmp_getBassVolume()
    {
        return NATIVE_FenderBassManAmp_getBassVolume();
    }

    public float FenderBassManAmp_getMiddleVolume()
    {
        return NATIVE_FenderBassManAmp_getMiddleVolume();
    }

    public float FenderBassManAmp_getTrebleVolume()
    {
        return NATIVE_FenderBassManAmp_getTrebleVolume();
    }

    public float FenderBassManAmp_getPresenceVolume()
    {
        return NATIVE_FenderBassManAmp_getPresenceVolume();
    }

    public int RectoAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_RectoAmp_isEnabled();
    }

    public void RectoAmp_setEnabled(int val)
    {
        NATIVE_RectoAmp_setEnabled(val);
    }

    public void RectoAmp_setGain(float val)
    {
        // Gain is forwarded unchanged.
        NATIVE_RectoAmp_setGain(val);
    }

    public void RectoAmp_setBass(float val)
    {
        NATIVE_RectoAmp_setBass(val);
    }

    public void RectoAmp_setMiddle(float val)
    {
        NATIVE_RectoAmp_setMiddle(val);
    }

    public void RectoAmp_setTreble(float val)
    {
        NATIVE_RectoAmp_setTreble(val);
    }

    public void RectoAmp_setVolume(float val)
    {
        NATIVE_RectoAmp_setVolume(val);
    }

    public void RectoAmp_setPresence(float val)
    {
        NATIVE_RectoAmp_setPresence(val);
    }

    public float RectoAmp_getGain()
    {
        return NATIVE_RectoAmp_getGain();
    }

    public float RectoAmp_getBass()
    {
        return NATIVE_RectoAmp_getBass();
    }

    public float RectoAmp_getMiddle()
    {
        return NATIVE_RectoAmp_getMiddle();
    }

    public float RectoAmp_getTreble()
    {
        return NATIVE_RectoAmp_getTreble();
    }

    public float RectoAmp_getVolume()
    {
        return NATIVE_RectoAmp_getVolume();
    }

    public float RectoAmp_getPresence()
    {
        return NATIVE_RectoAmp_getPresence();
    }

    public int MarshallJTM45Amp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_MarshallJTM45Amp_isEnabled();
    }

    public void MarshallJTM45Amp_setEnabled(int val)
    {
        NATIVE_MarshallJTM45Amp_setEnabled(val);
    }

    public void MarshallJTM45Amp_setNormalVolume(float val)
    {
        // The normal channel volume is forwarded unchanged.
        NATIVE_MarshallJTM45Amp_setNormalVolume(val);
    }

    public void MarshallJTM45Amp_setBrightVolume(float val)
    {
        NATIVE_MarshallJTM45Amp_setBrightVolume(val);
    }

    public void MarshallJTM45Amp_setBass(float val)
    {
        NATIVE_MarshallJTM45Amp_setBass(val);
    }

    public void MarshallJTM45Amp_setMiddle(float val)
    {
        NATIVE_MarshallJTM45Amp_setMiddle(val);
    }

    public void MarshallJTM45Amp_setTreble(float val)
    {
        NATIVE_MarshallJTM45Amp_setTreble(val);
    }

    public void MarshallJTM45Amp_setPresence(float val)
    {
        NATIVE_MarshallJTM45Amp_setPresence(val);
    }

    public float MarshallJTM45Amp_getNormalVolume()
    {
        return NATIVE_MarshallJTM45Amp_getNormalVolume();
    }

    public float MarshallJTM45Amp_getBrightVolume()
    {
        return NATIVE_MarshallJTM45Amp_getBrightVolume();
    }

    public float MarshallJTM45Amp_getBass()
    {
        return NATIVE_MarshallJTM45Amp_getBass();
    }

    public float MarshallJTM45Amp_getMiddle()
    {
        return NATIVE_MarshallJTM45Amp_getMiddle();
    }

    public float MarshallJTM45Amp_getTreble()
    {
        return NATIVE_MarshallJTM45Amp_getTreble();
    }

    public float MarshallJTM45Amp_getPresence()
    {
        return NATIVE_MarshallJTM45Amp_getPresence();
    }

    public int P5550Amp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_P5550Amp_isEnabled();
    }

    public void P5550Amp_setEnabled(int val)
    {
        NATIVE_P5550Amp_setEnabled(val);
    }

    /// <summary>
    /// Low maps to the native Bass control.
    /// </summary>
    public void P5550Amp_setLow(float val)
    {
        NATIVE_P5550Amp_setBass(val);
    }

    public void P5550Amp_setMid(float val)
    {
        // Mid writes the native Middle control.
        NATIVE_P5550Amp_setMiddle(val);
    }

    public void P5550Amp_setHigh(float val)
    {
        // High writes the native Treble control.
        NATIVE_P5550Amp_setTreble(val);
    }

    /// <summary>
    /// PostGain writes the native Master value.
    /// </summary>
    public void P5550Amp_setPostGain(float val)
    {
        NATIVE_P5550Amp_setMaster(val);
    }

    /// <summary>
    /// Resonance writes the native BaseBooster value.
    /// </summary>
    public void P5550Amp_setResonance(float val)
    {
        NATIVE_P5550Amp_setBaseBooster(val);
    }

    /// <summary>
    /// PreGain writes the native Preamp value.
    /// </summary>
    public void P5550Amp_setPreGain(float val)
    {
        NATIVE_P5550Amp_setPreamp(val);
    }

    public void P5550Amp_setPresence(float val)
    {
        // Presence is the only knob in this block whose public name matches the native name.
        NATIVE_P5550Amp_setPresence(val);
    }

    public float P5550Amp_getLow()
    {
        // Low reads the native Bass value, the one P5550Amp_setLow writes.
        return NATIVE_P5550Amp_getBass();
    }

    public float P5550Amp_getMid()
    {
        // Mid reads the native Middle value.
        return NATIVE_P5550Amp_getMiddle();
    }

    public float P5550Amp_getHigh()
    {
        // High reads the native Treble value.
        return NATIVE_P5550Amp_getTreble();
    }

    /// <summary>
    /// Reads Master. It is the same value that P5550Amp_setPostGain writes.
    /// </summary>
    public float P5550Amp_getPostGain()
    {
        return NATIVE_P5550Amp_getMaster();
    }

    /// <summary>
    /// Reads BaseBooster, the value that P5550Amp_setResonance writes.
    /// </summary>
    public float P5550Amp_getResonance()
    {
        return NATIVE_P5550Amp_getBaseBooster();
    }

    /// <summary>
    /// Reads Preamp, the value that P5550Amp_setPreGain writes.
    /// </summary>
    public float P5550Amp_getPreGain()
    {
        return NATIVE_P5550Amp_getPreamp();
    }

    public float P5550Amp_getPresence()
    {
        return NATIVE_P5550Amp_getPresence();
    }

    public int Slo100Amp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_Slo100Amp_isEnabled();
    }

    public void Slo100Amp_setEnabled(int val)
    {
        NATIVE_Slo100Amp_setEnabled(val);
    }

    public void Slo100Amp_setGain(float val)
    {
        // Gain is forwarded unchanged.
        NATIVE_Slo100Amp_setGain(val);
    }

    public void Slo100Amp_setBass(float val)
    {
        NATIVE_Slo100Amp_setBass(val);
    }

    public void Slo100Amp_setMiddle(float val)
    {
        NATIVE_Slo100Amp_setMiddle(val);
    }

    public void Slo100Amp_setTreble(float val)
    {
        NATIVE_Slo100Amp_setTreble(val);
    }

    public void Slo100Amp_setPresence(float val)
    {
        NATIVE_Slo100Amp_setPresence(val);
    }

    public void Slo100Amp_setVolume(float val)
    {
        NATIVE_Slo100Amp_setVolume(val);
    }

    public float Slo100Amp_getGain()
    {
        return NATIVE_Slo100Amp_getGain();
    }

    public float Slo100Amp_getBass()
    {
        return NATIVE_Slo100Amp_getBass();
    }

    public float Slo100Amp_getMiddle()
    {
        return NATIVE_Slo100Amp_getMiddle();
    }

    public float Slo100Amp_getTreble()
    {
        return NATIVE_Slo100Amp_getTreble();
    }

    public float Slo100Amp_getPresence()
    {
        return NATIVE_Slo100Amp_getPresence();
    }

    public float Slo100Amp_getVolume()
    {
        return NATIVE_Slo100Amp_getVolume();
    }

    public int StockAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_StockAmp_isEnabled();
    }

    public void StockAmp_setEnabled(int val)
    {
        NATIVE_StockAmp_setEnabled(val);
    }

    public void StockAmp_setTreble(float val)
    {
        NATIVE_StockAmp_setTreble(val);
    }

    public void StockAmp_setMid(float val)
    {
        // Keeps the "Mid" spelling of the native export.
        NATIVE_StockAmp_setMid(val);
    }

    public void StockAmp_setBass(float val)
    {
        NATIVE_StockAmp_setBass(val);
    }

    public void StockAmp_setMaster(float val)
    {
        NATIVE_StockAmp_setMaster(val);
    }

    public void StockAmp_setPreamp(float val)
    {
        // Preamp is forwarded unchanged.
        NATIVE_StockAmp_setPreamp(val);
    }

    public float StockAmp_getPreamp()
    {
        return NATIVE_StockAmp_getPreamp();
    }

    public float StockAmp_getTreble()
    {
        return NATIVE_StockAmp_getTreble();
    }

    public float StockAmp_getMid()
    {
        return NATIVE_StockAmp_getMid();
    }

    public float StockAmp_getBass()
    {
        return NATIVE_StockAmp_getBass();
    }

    public float StockAmp_getMaster()
    {
        return NATIVE_StockAmp_getMaster();
    }

    public int TangerineAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_TangerineAmp_isEnabled();
    }

    public void TangerineAmp_setEnabled(int val)
    {
        NATIVE_TangerineAmp_setEnabled(val);
    }

    public void TangerineAmp_setVolume(float val)
    {
        NATIVE_TangerineAmp_setVolume(val);
    }

    public void TangerineAmp_setTreble(float val)
    {
        NATIVE_TangerineAmp_setTreble(val);
    }

    public void TangerineAmp_setMiddle(float val)
    {
        NATIVE_TangerineAmp_setMiddle(val);
    }

    public void TangerineAmp_setBass(float val)
    {
        NATIVE_TangerineAmp_setBass(val);
    }

    public void TangerineAmp_setGain(float val)
    {
        // Gain is forwarded unchanged.
        NATIVE_TangerineAmp_setGain(val);
    }

    public float TangerineAmp_getVolume()
    {
        return NATIVE_TangerineAmp_getVolume();
    }

    public float TangerineAmp_getTreble()
    {
        return NATIVE_TangerineAmp_getTreble();
    }

    public float TangerineAmp_getMiddle()
    {
        return NATIVE_TangerineAmp_getMiddle();
    }

    public float TangerineAmp_getBass()
    {
        return NATIVE_TangerineAmp_getBass();
    }

    public float TangerineAmp_getGain()
    {
        return NATIVE_TangerineAmp_getGain();
    }

    public int VOXAC30Amp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_VOXAC30Amp_isEnabled();
    }

    public void VOXAC30Amp_setEnabled(int val)
    {
        NATIVE_VOXAC30Amp_setEnabled(val);
    }

    public void VOXAC30Amp_setGain(float val)
    {
        NATIVE_VOXAC30Amp_setGain(val);
    }

    public void VOXAC30Amp_setTreble(float val)
    {
        NATIVE_VOXAC30Amp_setTreble(val);
    }

    public void VOXAC30Amp_setBass(float val)
    {
        NATIVE_VOXAC30Amp_setBass(val);
    }

    public void VOXAC30Amp_setToneCut(float val)
    {
        // Tone cut is forwarded unchanged.
        NATIVE_VOXAC30Amp_setToneCut(val);
    }

    public void VOXAC30Amp_setVolume(float val)
    {
        NATIVE_VOXAC30Amp_setVolume(val);
    }

    public float VOXAC30Amp_getGain()
    {
        return NATIVE_VOXAC30Amp_getGain();
    }

    public float VOXAC30Amp_getTreble()
    {
        return NATIVE_VOXAC30Amp_getTreble();
    }

    public float VOXAC30Amp_getBass()
    {
        return NATIVE_VOXAC30Amp_getBass();
    }

    public float VOXAC30Amp_getToneCut()
    {
        return NATIVE_VOXAC30Amp_getToneCut();
    }

    public float VOXAC30Amp_getVolume()
    {
        return NATIVE_VOXAC30Amp_getVolume();
    }

    public int WapiAmp_isEnabled()
    {
        // Returns the native enable flag for this amp as int.
        return NATIVE_WapiAmp_isEnabled();
    }

    public void WapiAmp_setEnabled(int val)
    {
        NATIVE_WapiAmp_setEnabled(val);
    }

    public void WapiAmp_setFuzzSwitch(int val)
    {
        // The fuzz switch is forwarded as int and is separate from the float fuzz amount.
        NATIVE_WapiAmp_setFuzzSwitch(val);
    }

    public void WapiAmp_setFuzz(float val)
    {
        // The fuzz amount is forwarded unchanged.
        NATIVE_WapiAmp_setFuzz(val);
    }

    public void WapiAmp_setGain(float val)
    {
        NATIVE_WapiAmp_setGain(val);
    }

    public void WapiAmp_setBass(float val)
    {
        NATIVE_WapiAmp_setBass(val);
    }

    public void WapiAmp_setMiddle(float val)
    {
        NATIVE_WapiAmp_setMiddle(val);
    }

    public void WapiAmp_setTreble(float val)
    {
        NATIVE_WapiAmp_setTreble(val);
    }

    public void WapiAmp_setPresence(float val)
    {
        NATIVE_WapiAmp_setPresence(val);
    }

    public void WapiAmp_setVolume(float val)
    {
        NATIVE_WapiAmp_setVolume(val);
    }

    public int WapiAmp_getFuzzSwitch()
    {
        // Returns the fuzz switch state as the native int.
        return NATIVE_WapiAmp_getFuzzSwitch();
    }

    public float WapiAmp_getFuzz()
    {
        return NATIVE_WapiAmp_getFuzz();
    }

    public float WapiAmp_getGain()
    {
        return NATIVE_WapiAmp_getGain();
    }

    public float WapiAmp_getBass()
    {
        return NATIVE_WapiAmp_getBass();
    }

    public float WapiAmp_getMiddle()
    {
        return NATIVE_WapiAmp_getMiddle();
    }

    public float WapiAmp_getTreble()
    {
        return NATIVE_WapiAmp_getTreble();
    }

    public float WapiAmp_getPresence()
    {
        return NATIVE_WapiAmp_getPresence();
    }

    public float WapiAmp_getVolume()
    {
        return NATIVE_WapiAmp_getVolume();
    }

    //-----------
    public int JCM800Cabinet_isEnabled()
    {
        // The public name says "Cabinet" while the export says "Cabin". This is the one cabinet
        // whose wrappers use the isEnabled/setEnabled spelling.
        return NATIVE_JCM800Cabin_isEnabled();
    }

    public void JCM800Cabinet_setEnabled(int val)
    {
        // The int is forwarded unchanged to the native cabinet enable.
        NATIVE_JCM800Cabin_setEnabled(val);
    }

    public int StockCabinet_isEnable()
    {
        // Returns the cabinet flag as int, under the "isEnable" spelling used by the remaining
        // cabinets.
        return NATIVE_StockCabinet_isEnable();
    }

    public void StockCabinet_setEnable(int val)
    {
        // The int is forwarded unchanged.
        NATIVE_StockCabinet_setEnable(val);
    }

    public int CrafterCabinet_isEnable()
    {
        return NATIVE_CrafterCabinet_isEnable();
    }

    public void CrafterCabinet_setEnable(int val)
    {
        NATIVE_CrafterCabinet_setEnable(val);
    }

    public int BRARALINCabinet_isEnable()
    {
        return NATIVE_BRARALINCabinet_isEnable();
    }

    public void BRARALINCabinet_setEnable(int val)
    {
        NATIVE_BRARALINCabinet_setEnable(val);
    }

    public int FoxCabinet_isEnable()
    {
        return NATIVE_FoxCabinet_isEnable();
    }

    public void FoxCabinet_setEnable(int val)
    {
        NATIVE_FoxCabinet_setEnable(val);
    }

    public int P5550Cabinet_isEnable()
    {
        return NATIVE_P5550Cabinet_isEnable();
    }

    public void P5550Cabinet_setEnable(int val)
    {
        NATIVE_P5550Cabinet_setEnable(val);
    }
    public int RectoCabinet_isEnable()
    {
        return NATIVE_RectoCabinet_isEnable();
    }

    public void RectoCabinet_setEnable(int val)
    {
        NATIVE_RectoCabinet_setEnable(val);
    }

    public int SVTCabinet_isEnable()
    {
        return NATIVE_SVTCabinet_isEnable();
    }

    public void SVTCabinet_setEnable(int val)
    {
        NATIVE_SVTCabinet_setEnable(val);
    }

    /// <summary>
    /// The DST cabinet is backed by the native AndAmp2Cabinet entry points.
    /// </summary>
    public int DSTCabinet_isEnable()
    {
        // Reads the enable flag through the AndAmp2Cabinet export.
        return NATIVE_AndAmp2Cabinet_isEnable();
    }

    public void DSTCabinet_setEnable(int val)
    {
        // Writes the enable flag through the AndAmp2Cabinet export.
        NATIVE_AndAmp2Cabinet_setEnable(val);
    }

    public int JTM45Cabinet_isEnable()
    {
        return NATIVE_JTM45Cabinet_isEnable();
    }

    public void JTM45Cabinet_setEnable(int val)
    {
        NATIVE_JTM45Cabinet_setEnable(val);
    }

    public int BassboyCabinet_isEnable()
    {
        return NATIVE_BassboyCabinet_isEnable();
    }

    public void BassboyCabinet_setEnable(int val)
    {
        NATIVE_BassboyCabinet_setEnable(val);
    }

    public int AcousticCabinet_isEnable()
    {
        return NATIVE_AcousticCabinet_isEnable();
    }

    public void AcousticCabinet_setEnable(int val)
    {
        NATIVE_AcousticCabinet_setEnable(val);
    }

    public int TangerineCabinet_isEnable()
    {
        return NATIVE_TangerineCabinet_isEnable();
    }

    public void TangerineCabinet_setEnable(int val)
    {
        NATIVE_TangerineCabinet_setEnable(val);
    }

    public int SLO100Cabinet_isEnable()
    {
        return NATIVE_SLO100Cabinet_isEnable();
    }

    public void SLO100Cabinet_setEnable(int val)
    {
        NATIVE_SLO100Cabinet_setEnable(val);
    }

    public int WapiCabinet_isEnable()
    {
        // Returns the cabinet flag as int.
        return NATIVE_WapiCabinet_isEnable();
    }

    public void WapiCabinet_setEnable(int val)
    {
        NATIVE_WapiCabinet_setEnable(val);
    }

    /// <summary>
    /// Any clip playing through PlayClip is stopped before backing playback starts, so the two
    /// never start overlapping through this method.
    /// </summary>
    public void VirtualGuitaristStart(int type)
    {
        Debug.Log("virtual guitarist start");
        // StopClip is issued whether or not a clip is playing. No state check guards it.
        StopClip();
        // type goes through unchanged.
        NATIVE_VirtualGuitaristStart(type);
    }

    public void VirtualGuitaristStop()
    {
        // Stops backing playback only. A clip started through PlayClip is not stopped here.
        NATIVE_VirtualGuitaristStop();
    }

    public int IsVirtualGuitaristPlaying()
    {
        // Returns the playing state as the native int.
        return NATIVE_isVirtualGuitaristPlaying();
    }

    /// <summary>
    /// The pointer is taken by ref but only its value is forwarded. The native side gets the same
    /// address the caller holds.
    /// </summary>
    public unsafe void SetChainListAndLength(ref int* firstElement, int length)
    {
        NATIVE_SetChainListAndLength(firstElement, length);
    }

    public int IsAudioPlaying()
    {
        // Returns the playback state as int. This class does not map it to bool.
        return NATIVE_IsAudioPlaying();
    }

    public float GetCurrentAudioInputLevel()
    {
        // Returns one reading per call. Nothing here polls, smooths or caches it.
        return NATIVE_GetCurrentAudioInputLevel();
    }

    public float GetCurrentAudioOutputLevel()
    {
        // Returns one output reading per call, like the input level above.
        return NATIVE_GetCurrentAudioOutputLevel();
    }

    public void SetEnginePremium(bool prem_)
    {
        // The int status is dropped, so the caller cannot tell whether the flag was applied.
        NATIVE_setPremium(prem_);
    }

    public void PlayClip(int numOfSamples, float[] samples)
    {
        // numOfSamples is forwarded along with the array. For example, a caller sending the first
        // 1024 values of a longer array passes 1024 here.
        NATIVE_playClip(numOfSamples, samples);
    }

    public void StopClip()
    {
        // VirtualGuitaristStart also calls this before it starts backing playback.
        NATIVE_stopClip();
    }

    /// <summary>
    /// Also used as the readiness probe in ExecuteAfterEngineStarts. A value of zero or less is
    /// treated as "engine not started yet".
    /// </summary>
    public int GetDevicesCount()
    {
        // Returns the native device count unchanged. ExecuteAfterEngineStarts reads it once per
        // round.
        return NATIVE_GetNumOfDevices();
    }

    /// <summary>
    /// Marshal.PtrToStringAnsi returns null when the native pointer is null.
    /// </summary>
    public string GetActiveInputDevice()
    {
        // PtrToStringAnsi copies the characters into a new managed string, so the result does not
        // depend on the native buffer afterwards.
        return Marshal.PtrToStringAnsi(NATIVE_getActiveInputDevice());
    }

    public string GetActiveOutputDevice()
    {
        // The native name is read twice, once for this log line and once for the return value.
        Debug.Log(Marshal.PtrToStringAnsi(NATIVE_getActiveOutputDevice()));
        return Marshal.PtrToStringAnsi(NATIVE_getActiveOutputDevice());
    }

    public int GetDeviceTypesCount()
    {
        // Returns the native device-type count, which bounds the indexes for GetDeviceTypeName.
        return NATIVE_GetNumOfDeviceTypes();
    }

    public string GetActiveInputDeviceType()
    {
        // Converts the native char pointer to a managed string. A null pointer gives null.
        return Marshal.PtrToStringAnsi(NATIVE_getActiveInputDeviceType());
    }

    public string GetActiveOutputDeviceType()
    {
        // Converts the native char pointer to a managed string. A null pointer gives null.
        return Marshal.PtrToStringAnsi(NATIVE_getActiveOutputDeviceType());
    }

    public int GetSampleRate()
    {
        // Returns the sample rate currently reported by the native side.
        return NATIVE_getSampleRate();
    }

    public int GetBufferSize()
    {
        // Returns the buffer size currently reported by the native side.
        return NATIVE_getBufferSize();
    }

    public void OpenDeviceSettings()
    {
        // Fire-and-forget: no status comes back. DriverHasControlPanel is the query for whether a
        // panel exists.
        NATIVE_openDeviceSettings();
    }

    public bool DriverHasControlPanel()
    {
        // Any non-zero native value reads as true, because of the default BOOL marshalling on the
        // extern.
        return NATIVE_HasControlPanel();
    }

    public int GetActiveInputChannel()
    {
        // Returns the native active channel as int.
        return NATIVE_getActiveChannel();
    }

    public int GetInputChannelsCount()
    {
        // Returns the native input channel count as int.
        return NATIVE_getInputChannelsCount();
    }

    public void CloseLogEngineStream()
    {
        // The native int status is dropped.
        NATIVE_closeLogStream();
    }

    /// <summary>
    /// This is the only audio query that returns long. The other size and rate queries return int.
    /// </summary>
    public long GetPreferredBufferSize()
    {
        // Returns the 64-bit native value unchanged.
        return NATIVE_GetPreferredBufferSize();
    }

    /// <summary>
    /// The native status code is discarded, so callers cannot tell whether the device was found.
    /// </summary>
    public void SetDeviceWithName(string name)
    {
        Debug.Log("SetDeviceWithName " + name);
        // The name is logged before the native call, so the log shows the request even when the
        // device is not set.
        NATIVE_SetDeviceWithName(name);
    }

    /// <summary>
    /// The native status code is discarded here as well.
    /// </summary>
    public void SetDeviceTypeWithName(string typeName)
    {
        Debug.Log("SetDeviceTypeWithName " + typeName);
        // The type name is logged before the native call, so the log shows the request whatever
        // the native outcome.
        NATIVE_SetDeviceTypeWithName(typeName);
    }

    /// <summary>
    /// Returns the native status directly. channelChoice is passed through unchanged.
    /// </summary>
    public int ApplyAudioSettings(int bufferSize, int sampleRate, int channelChoice)
    {
        // All three ints go through unchanged, and the native status is the return value.
        return NATIVE_applyAudioSettings(bufferSize, sampleRate, channelChoice);
    }


    /// <summary>
    /// The index is not range-checked here. Callers should keep it below GetDevicesCount().
    /// </summary>
    public string GetDeviceName(int _index)
    {
        // A null native pointer gives a null string. The characters are copied into a new managed
        // string.
        return Marshal.PtrToStringAnsi(NATIVE_GetDeviceName(_index));
    }



    /// <summary>
    /// Keep the index below GetDeviceTypesCount().
    /// </summary>
    public string GetDeviceTypeName(int _index)
    {
        // Converts the native type name into a new managed string. A null pointer gives null.
        return Marshal.PtrToStringAnsi(NATIVE_GetDeviceTypeName(_index));
    }


    public int GetAvailableBufferSizesCount()
    {
        // This is the upper bound for GetAvailableBufferSizeByIndex, read on each call.
        return NATIVE_GetAvailableBufferSizesCount();
    }

    public int GetAvailableSampleRatesCount()
    {
        // This is the upper bound for GetAvailableSampleRateByIndex, read on each call.
        return NATIVE_GetAvailableSampleRatesCount();
    }

    /// <summary>
    /// Valid indexes run from 0 to GetAvailableBufferSizesCount() - 1. For example, a count of 4
    /// allows indexes 0 to 3.
    /// </summary>
    public int GetAvailableBufferSizeByIndex(int _index)
    {
        // The index is forwarded without a range check.
        return NATIVE_GetAvailableBufferSizeByIndex(_index);
    }

    /// <summary>
    /// Valid indexes run from 0 to GetAvailableSampleRatesCount() - 1.
    /// </summary>
    public int GetAvailableSampleRateByIndex(int _index)
    {
        // The index is forwarded without a range check. For example, with a count of 3 only the
        // indexes 0, 1 and 2 are valid.
        return NATIVE_GetAvailableSampleRateByIndex(_index);
    }

}
