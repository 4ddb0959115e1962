/*
 * Stand-in for the native audio engine library "audioplugin_JaldevelAudioPlugin"
 * (built as libaudioplugin_JaldevelAudioPlugin.so), imported by DPAudioManager.
 *
 * It processes no sound. It keeps every value it is given and answers it back from the matching
 * getter, keeps the chain list, the premium flag, the preview clip and the virtual guitarist
 * state, and offers a small fixed set of stand-in drivers, devices, buffer sizes and sample rates.
 * Every value it receives is printed as one line on stdout ("engine: ..."), flushed at once.
 *
 * Types as the C# side marshals them: C# int = int, float = float, long = int64_t,
 * bool = 4-byte BOOL (int), string argument = const char*, IntPtr result = const char* to a
 * string this library owns (never freed by the caller), float[] = float*, int* = int*.
 * Levels are in dBFS: -100 is silence, 0 is full scale (IOController adds 100 for its meter).
 */
#include <math.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

/* One line on stdout, "engine: ...", flushed at once. */
static void say(const char *fmt, ...) __attribute__((format(printf, 1, 2)));
static void say(const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    fputs("engine: ", stdout);
    vprintf(fmt, ap);
    fputc('\n', stdout);
    fflush(stdout);
    va_end(ap);
}

/* ------------------------------------------------------------------------------------------ */
/* Gear parameters: one macro line per control, each keeping its value for its getter.         */

/* float control: NATIVE_<G>_set<P>(float) / NATIVE_<G>_get<P>() */
#define F(G, P)                                                                                \
    static float v_##G##_##P;                                                                  \
    EXPORT void NATIVE_##G##_set##P(float val)                                                 \
    {                                                                                          \
        v_##G##_##P = val;                                                                     \
        say(#G ".set" #P " = %g", (double)val);                                                \
    }                                                                                          \
    EXPORT float NATIVE_##G##_get##P(void) { return v_##G##_##P; }

/* int control the C# side only sets (kept all the same) */
#define SETONLY_I(G, P)                                                                        \
    static int v_##G##_##P;                                                                    \
    EXPORT void NATIVE_##G##_set##P(int val)                                                   \
    {                                                                                          \
        v_##G##_##P = val;                                                                     \
        say(#G ".set" #P " = %d", val);                                                        \
    }

/* int control (switches, shift): NATIVE_<G>_set<P>(int) / NATIVE_<G>_get<P>() */
#define I(G, P)                                                                                \
    SETONLY_I(G, P)                                                                            \
    EXPORT int NATIVE_##G##_get##P(void) { return v_##G##_##P; }

/* on/off flag named <S> with the getter prefix is: setEnabled/isEnabled, setEnable/isEnable */
#define ONOFF(G, S)                                                                            \
    static int v_##G##_##S;                                                                    \
    EXPORT void NATIVE_##G##_set##S(int val)                                                   \
    {                                                                                          \
        v_##G##_##S = val;                                                                     \
        say(#G ".set" #S " = %d", val);                                                        \
    }                                                                                          \
    EXPORT int NATIVE_##G##_is##S(void) { return v_##G##_##S; }

#define ENABLED(G) ONOFF(G, Enabled)
#define ENABLE(G) ONOFF(G, Enable)

/* The list below follows the order of the imports in DPAudioManager.cs. */
ENABLED(NoiseGatePedal) F(NoiseGatePedal, Attack) F(NoiseGatePedal, ReleaseValue)
F(NoiseGatePedal, Threshold)
ENABLED(MetalHeadPedal) F(MetalHeadPedal, Bright) F(MetalHeadPedal, Tight)
F(MetalHeadPedal, Distortion) F(MetalHeadPedal, Level)
ENABLED(ChorusPedal) F(ChorusPedal, Depth) F(ChorusPedal, Speed) F(ChorusPedal, Mix)
ENABLED(ReverbPedal) F(ReverbPedal, RoomSize) F(ReverbPedal, WetDry) F(ReverbPedal, Damp)
ENABLED(JCM800Amp) F(JCM800Amp, Bass) F(JCM800Amp, Middle) F(JCM800Amp, Treble)
F(JCM800Amp, Master) F(JCM800Amp, Presence) F(JCM800Amp, Preamp)
ENABLED(AcousticAmp) F(AcousticAmp, Volume) F(AcousticAmp, Bass) F(AcousticAmp, Middle)
F(AcousticAmp, Treble) F(AcousticAmp, AntiFeedback)
ENABLED(AmpegSvtAmp) F(AmpegSvtAmp, Volume) F(AmpegSvtAmp, Bass) F(AmpegSvtAmp, Middle)
F(AmpegSvtAmp, Treble) I(AmpegSvtAmp, BrightEnabled) I(AmpegSvtAmp, UltraHighEnabled)
I(AmpegSvtAmp, UltraLowEnabled)
ENABLED(AndAmp) F(AndAmp, Gain) F(AndAmp, Bass) F(AndAmp, Middle) F(AndAmp, Treble)
F(AndAmp, Volume) F(AndAmp, Presence)
ENABLED(BraralinAmp) F(BraralinAmp, Gain) F(BraralinAmp, Bass) F(BraralinAmp, Middle)
F(BraralinAmp, Treble) F(BraralinAmp, Volume) F(BraralinAmp, Presence)
ENABLED(AutoWahPedal) F(AutoWahPedal, Wah) F(AutoWahPedal, Level)
ENABLED(CompressorPedal) F(CompressorPedal, Threshold) F(CompressorPedal, MakeupGain)
F(CompressorPedal, ReleaseValue) F(CompressorPedal, Attack) F(CompressorPedal, Ratio)
ENABLED(CrafterAmp) F(CrafterAmp, Preamp) F(CrafterAmp, Bass) F(CrafterAmp, Middle)
F(CrafterAmp, Treble) F(CrafterAmp, Volume)
ENABLED(DelayPedal) F(DelayPedal, DelayTime) F(DelayPedal, Feedback) F(DelayPedal, Mix)
ENABLED(DizzyLobsterPedal) F(DizzyLobsterPedal, Depth) F(DizzyLobsterPedal, Speed)
ENABLED(FenderBassManAmp) F(FenderBassManAmp, NormalVolume) F(FenderBassManAmp, BrightVolume)
F(FenderBassManAmp, BassVolume) F(FenderBassManAmp, MiddleVolume)
F(FenderBassManAmp, TrebleVolume) F(FenderBassManAmp, PresenceVolume)
ENABLED(RectoAmp) F(RectoAmp, Gain) F(RectoAmp, Bass) F(RectoAmp, Middle) F(RectoAmp, Treble)
F(RectoAmp, Volume) F(RectoAmp, Presence)
ENABLED(DrMuffinPedal) F(DrMuffinPedal, Sustain) F(DrMuffinPedal, Level) F(DrMuffinPedal, Tone)
ENABLED(Equalizer5BandPedal) F(Equalizer5BandPedal, Volume) F(Equalizer5BandPedal, Band80)
F(Equalizer5BandPedal, Band240) F(Equalizer5BandPedal, Band750)
F(Equalizer5BandPedal, Band2200) F(Equalizer5BandPedal, Band6600)
ENABLED(FlangumXPedal) F(FlangumXPedal, Depth) F(FlangumXPedal, Level) F(FlangumXPedal, Rate)
ENABLED(FullBlastPedal) F(FullBlastPedal, Level) F(FullBlastPedal, Distortion)
F(FullBlastPedal, Tone)
ENABLED(MarshallJTM45Amp) F(MarshallJTM45Amp, NormalVolume) F(MarshallJTM45Amp, BrightVolume)
F(MarshallJTM45Amp, Bass) F(MarshallJTM45Amp, Middle) F(MarshallJTM45Amp, Treble)
F(MarshallJTM45Amp, Presence)
ENABLED(OctaverPedal) F(OctaverPedal, Dry) F(OctaverPedal, Octave1) F(OctaverPedal, Octave2)
ENABLED(OD808Pedal) F(OD808Pedal, Tone) F(OD808Pedal, Overdrive) F(OD808Pedal, Balance)
ENABLED(OverdrivePedal) F(OverdrivePedal, Distortion) F(OverdrivePedal, Level)
F(OverdrivePedal, Tone)
ENABLED(P5550Amp) F(P5550Amp, Bass) F(P5550Amp, Middle) F(P5550Amp, Treble) F(P5550Amp, Master)
F(P5550Amp, Presence) F(P5550Amp, Preamp) F(P5550Amp, BaseBooster)
ENABLED(PhaseShifterPedal) F(PhaseShifterPedal, Depth) F(PhaseShifterPedal, Level)
F(PhaseShifterPedal, Rate)
ENABLED(PitchShifterPedal) F(PitchShifterPedal, Mix) I(PitchShifterPedal, Shift)
ENABLED(RoadsReverbPedal) F(RoadsReverbPedal, Mix) F(RoadsReverbPedal, Damp)
F(RoadsReverbPedal, RoomSize) F(RoadsReverbPedal, Freq) I(RoadsReverbPedal, IsInvert)
ENABLED(SingleLooperPedal) F(SingleLooperPedal, Gain) SETONLY_I(SingleLooperPedal, LooperStateSwitch)
ENABLED(Slo100Amp) F(Slo100Amp, Gain) F(Slo100Amp, Bass) F(Slo100Amp, Middle)
F(Slo100Amp, Treble) F(Slo100Amp, Presence) F(Slo100Amp, Volume)
ENABLED(StockAmp) F(StockAmp, Preamp) F(StockAmp, Treble) F(StockAmp, Mid) F(StockAmp, Bass)
F(StockAmp, Master)
ENABLED(SustainerPedal) F(SustainerPedal, Sustain)
ENABLED(TangerineAmp) F(TangerineAmp, Volume) F(TangerineAmp, Treble) F(TangerineAmp, Middle)
F(TangerineAmp, Bass) F(TangerineAmp, Gain)
ENABLED(TapeDelayPedal) F(TapeDelayPedal, TapeSpeed) F(TapeDelayPedal, DelayGain)
F(TapeDelayPedal, Feedback) F(TapeDelayPedal, TapeAge)
ENABLED(VOXAC30Amp) F(VOXAC30Amp, Gain) F(VOXAC30Amp, Treble) F(VOXAC30Amp, Bass)
F(VOXAC30Amp, ToneCut) F(VOXAC30Amp, Volume)
ENABLED(WapiAmp) I(WapiAmp, FuzzSwitch) F(WapiAmp, Fuzz) F(WapiAmp, Gain) F(WapiAmp, Bass)
F(WapiAmp, Middle) F(WapiAmp, Treble) F(WapiAmp, Presence) F(WapiAmp, Volume)
ENABLED(JCM800Cabin)
ENABLE(StockCabinet) ENABLE(CrafterCabinet) ENABLE(BRARALINCabinet) ENABLE(FoxCabinet)
ENABLE(P5550Cabinet) ENABLE(RectoCabinet) ENABLE(SVTCabinet) ENABLE(AndAmp2Cabinet)
ENABLE(JTM45Cabinet) ENABLE(BassboyCabinet) ENABLE(AcousticCabinet) ENABLE(TangerineCabinet)
ENABLE(SLO100Cabinet) ENABLE(WapiCabinet)

/* ------------------------------------------------------------------------------------------ */
/* Chain, premium, virtual guitarist                                                           */

/* Keeps a copy of n values of the given size in place of what *kept held. */
static void keep(void **kept, const void *values, int n, size_t size)
{
    free(*kept);
    *kept = n > 0 ? malloc(size * (size_t)n) : NULL;
    if (n > 0)
        memcpy(*kept, values, size * (size_t)n);
}

static int *chain_ids;
static int chain_len;

EXPORT void NATIVE_SetChainListAndLength(int *firstElement, int length)
{
    keep((void **)&chain_ids, firstElement, length, sizeof(int));
    chain_len = length;

    fputs("engine: chain = [", stdout);
    for (int i = 0; i < chain_len; i++)
        printf(i ? ",%d" : "%d", chain_ids[i]);
    fputs("]\n", stdout);
    fflush(stdout);
}

static int premium;

EXPORT int NATIVE_setPremium(int prem)
{
    premium = prem ? 1 : 0;
    say("premium = %d", premium);
    return 0;
}

static int guitarist_playing;
static int guitarist_type = -1;

EXPORT void NATIVE_VirtualGuitaristStart(int type)
{
    guitarist_type = type;
    guitarist_playing = 1;
    say("VirtualGuitaristStart type = %d", type);
}

EXPORT void NATIVE_VirtualGuitaristStop(void)
{
    guitarist_playing = 0;
    say("VirtualGuitaristStop");
}

EXPORT int NATIVE_isVirtualGuitaristPlaying(void) { return guitarist_playing; }

/* ------------------------------------------------------------------------------------------ */
/* Preview clip and levels                                                                      */

#define SILENCE_DB (-100.0f)

static float *clip_samples;
static int clip_len;
static int clip_playing;
static float clip_level_db = SILENCE_DB; /* RMS of the playing clip in dBFS */
static int stream_running;               /* audio runs from init until stop/destroy */

EXPORT void NATIVE_playClip(int numOfSamples, float *samples)
{
    keep((void **)&clip_samples, samples, numOfSamples, sizeof(float));
    clip_len = numOfSamples;
    clip_playing = 1;

    double sum = 0.0, peak = 0.0;
    for (int i = 0; i < clip_len; i++) {
        double s = clip_samples[i];
        sum += s * s;
        if (fabs(s) > peak)
            peak = fabs(s);
    }
    double rms = clip_len > 0 ? sqrt(sum / clip_len) : 0.0;
    double db = rms > 0.0 ? 20.0 * log10(rms) : SILENCE_DB;
    if (db < SILENCE_DB)
        db = SILENCE_DB;
    if (db > 0.0)
        db = 0.0;
    clip_level_db = (float)db;
    say("playClip samples = %d rms = %.4f peak = %.4f level = %.1f dB", clip_len, rms, peak, db);
}

EXPORT void NATIVE_stopClip(void)
{
    clip_playing = 0;
    clip_level_db = SILENCE_DB;
    say("stopClip");
}

/* The stand-in interface's input signal: the level in dB named by the setting AUDIO_INPUT_DB
 * (none: silence), read while the stream runs. */
EXPORT float NATIVE_GetCurrentAudioInputLevel(void)
{
    const char *db = getenv("AUDIO_INPUT_DB");
    return (db && *db && stream_running) ? (float)atof(db) : SILENCE_DB;
}

/* On a running stream the clip's RMS level while it plays, else the input passed through. */
EXPORT float NATIVE_GetCurrentAudioOutputLevel(void)
{
    if (!stream_running)
        return SILENCE_DB;
    return clip_playing ? clip_level_db : NATIVE_GetCurrentAudioInputLevel();
}

EXPORT int NATIVE_IsAudioPlaying(void) { return stream_running; }

/* ------------------------------------------------------------------------------------------ */
/* Drivers, devices, buffer sizes, sample rates                                                 */

struct device {
    const char *name;
    int input_channels;
};

struct driver {
    const char *name;
    int has_control_panel;
    int preferred_buffer;
    int device_count;
    struct device devices[3];
};

static const struct driver drivers[] = {
    { "Stand-in Low Latency", 1, 128, 2,
      { { "Stand-in Interface 2x2", 2 }, { "Stand-in Interface 8x8", 8 } } },
    { "Stand-in Shared Mode", 0, 512, 2,
      { { "Stand-in Line In", 2 }, { "Stand-in Microphone", 1 } } },
};
#define DRIVER_COUNT ((int)(sizeof drivers / sizeof drivers[0]))

static const int buffer_sizes[] = { 64, 128, 256, 512, 1024 };
#define BUFFER_SIZE_COUNT ((int)(sizeof buffer_sizes / sizeof buffer_sizes[0]))
static const int sample_rates[] = { 44100, 48000, 88200, 96000 };
#define SAMPLE_RATE_COUNT ((int)(sizeof sample_rates / sizeof sample_rates[0]))

#define DEFAULT_SAMPLE_RATE 48000

static int initialised; /* 0 until InitLibrary, back to 0 on DestroyLibrary */
static int cur_driver;      /* index into drivers (chosen even before init) */
static int cur_device;      /* index into drivers[cur_driver].devices */
static int cur_buffer_size; /* valid while initialised */
static int cur_sample_rate;
static int cur_channel;

static const char empty[] = "";

static const struct device *active_device(void)
{
    return initialised ? &drivers[cur_driver].devices[cur_device] : NULL;
}

static void start_engine(const char *how)
{
    if (initialised) {
        say("%s (already initialised) driver = \"%s\" device = \"%s\"", how,
            drivers[cur_driver].name, active_device()->name);
    } else {
        initialised = 1;
        cur_device = 0;
        cur_buffer_size = drivers[cur_driver].preferred_buffer;
        cur_sample_rate = DEFAULT_SAMPLE_RATE;
        cur_channel = 0;
        say("%s driver = \"%s\" device = \"%s\" bufferSize = %d sampleRate = %d channel = %d", how,
            drivers[cur_driver].name, active_device()->name, cur_buffer_size, cur_sample_rate,
            cur_channel);
    }
    stream_running = 1;
}

EXPORT int NATIVE_InitLibrary(void)
{
    start_engine("InitLibrary");
    return 0;
}

/* The plugin side only: opens no device and starts no audio; InitLibrary starts the engine. */
EXPORT int NATIVE_InitVST(void)
{
    say("InitVST (plugin side, no device)");
    return 0;
}

EXPORT int NATIVE_DestroyLibrary(void)
{
    initialised = 0;
    stream_running = 0;
    clip_playing = 0;
    clip_level_db = SILENCE_DB;
    guitarist_playing = 0;
    say("DestroyLibrary");
    return 0;
}

EXPORT void NATIVE_stopAudioStream(void)
{
    stream_running = 0;
    say("stopAudioStream");
}

EXPORT int NATIVE_closeLogStream(void)
{
    say("closeLogStream");
    return 0;
}

EXPORT int NATIVE_GetNumOfDeviceTypes(void) { return DRIVER_COUNT; }

EXPORT const char *NATIVE_GetDeviceTypeName(int index)
{
    return (index >= 0 && index < DRIVER_COUNT) ? drivers[index].name : empty;
}

EXPORT const char *NATIVE_getActiveInputDeviceType(void) { return drivers[cur_driver].name; }
EXPORT const char *NATIVE_getActiveOutputDeviceType(void) { return drivers[cur_driver].name; }

EXPORT int NATIVE_GetNumOfDevices(void) { return initialised ? drivers[cur_driver].device_count : 0; }

EXPORT const char *NATIVE_GetDeviceName(int index)
{
    if (!initialised || index < 0 || index >= drivers[cur_driver].device_count)
        return empty;
    return drivers[cur_driver].devices[index].name;
}

EXPORT const char *NATIVE_getActiveInputDevice(void)
{
    return initialised ? active_device()->name : empty;
}

EXPORT const char *NATIVE_getActiveOutputDevice(void)
{
    return initialised ? active_device()->name : empty;
}

EXPORT int NATIVE_getInputChannelsCount(void)
{
    return initialised ? active_device()->input_channels : 0;
}

EXPORT int NATIVE_getActiveChannel(void) { return initialised ? cur_channel : 0; }
EXPORT int NATIVE_getBufferSize(void) { return initialised ? cur_buffer_size : 0; }
EXPORT int NATIVE_getSampleRate(void) { return initialised ? cur_sample_rate : 0; }

EXPORT int64_t NATIVE_GetPreferredBufferSize(void)
{
    return initialised ? drivers[cur_driver].preferred_buffer : 0;
}

EXPORT int NATIVE_GetAvailableBufferSizesCount(void) { return initialised ? BUFFER_SIZE_COUNT : 0; }
EXPORT int NATIVE_GetAvailableSampleRatesCount(void) { return initialised ? SAMPLE_RATE_COUNT : 0; }

EXPORT int NATIVE_GetAvailableBufferSizeByIndex(int index)
{
    return (initialised && index >= 0 && index < BUFFER_SIZE_COUNT) ? buffer_sizes[index] : -1;
}

EXPORT int NATIVE_GetAvailableSampleRateByIndex(int index)
{
    return (initialised && index >= 0 && index < SAMPLE_RATE_COUNT) ? sample_rates[index] : -1;
}

EXPORT int NATIVE_HasControlPanel(void) { return drivers[cur_driver].has_control_panel; }

EXPORT void NATIVE_openDeviceSettings(void)
{
    if (drivers[cur_driver].has_control_panel)
        say("openDeviceSettings: control panel of \"%s\" opened", drivers[cur_driver].name);
    else
        say("openDeviceSettings: \"%s\" has no control panel", drivers[cur_driver].name);
}

static int contains(const int *list, int count, int value)
{
    for (int i = 0; i < count; i++)
        if (list[i] == value)
            return 1;
    return 0;
}

/* Status: 0 applied; 1 not initialised; 2 unknown buffer size; 3 unknown sample rate;
 * 4 no such input channel on the active device. On error nothing changes. */
EXPORT int NATIVE_applyAudioSettings(int bufferSize, int sampleRate, int channelChoice)
{
    int status = 0;
    if (!initialised)
        status = 1;
    else if (!contains(buffer_sizes, BUFFER_SIZE_COUNT, bufferSize))
        status = 2;
    else if (!contains(sample_rates, SAMPLE_RATE_COUNT, sampleRate))
        status = 3;
    else if (channelChoice < 0 || channelChoice >= active_device()->input_channels)
        status = 4;

    if (status != 0) {
        say("applyAudioSettings bufferSize = %d sampleRate = %d channel = %d -> error %d", bufferSize,
            sampleRate, channelChoice, status);
        return status;
    }
    cur_buffer_size = bufferSize;
    cur_sample_rate = sampleRate;
    cur_channel = channelChoice;
    stream_running = 1;
    say("applyAudioSettings bufferSize = %d sampleRate = %d channel = %d", bufferSize, sampleRate,
        channelChoice);
    return 0;
}

/* Status: 0 chosen (or already active); 1 not initialised; 2 no such device on this driver. */
EXPORT int NATIVE_SetDeviceWithName(const char *deviceName)
{
    const char *name = deviceName ? deviceName : "";
    if (!initialised) {
        say("SetDeviceWithName \"%s\" -> error 1 (not initialised)", name);
        return 1;
    }
    const struct driver *d = &drivers[cur_driver];
    for (int i = 0; i < d->device_count; i++) {
        if (strcmp(d->devices[i].name, name) == 0) {
            if (i != cur_device) {
                cur_device = i;
                if (cur_channel >= d->devices[i].input_channels)
                    cur_channel = 0;
            }
            stream_running = 1;
            say("SetDeviceWithName \"%s\"", name);
            return 0;
        }
    }
    say("SetDeviceWithName \"%s\" -> error 2 (unknown device)", name);
    return 2;
}

/* Status: 0 chosen (or already active); 2 unknown driver. A new driver starts on its first
 * device with its preferred buffer size and channel 0; the sample rate is kept. */
EXPORT int NATIVE_SetDeviceTypeWithName(const char *deviceTypeName)
{
    const char *name = deviceTypeName ? deviceTypeName : "";
    for (int i = 0; i < DRIVER_COUNT; i++) {
        if (strcmp(drivers[i].name, name) == 0) {
            if (i != cur_driver) {
                cur_driver = i;
                cur_device = 0;
                cur_channel = 0;
                if (initialised)
                    cur_buffer_size = drivers[i].preferred_buffer;
            }
            if (initialised)
                stream_running = 1;
            say("SetDeviceTypeWithName \"%s\"", name);
            return 0;
        }
    }
    say("SetDeviceTypeWithName \"%s\" -> error 2 (unknown driver)", name);
    return 2;
}
