/* Stand-in for MMSNT.dll, the driver of the diode-array detector's spectrometer (Linux, Mono dllmap
 * "MMSNT.dll" -> libMMSNTstub.so, stubs/Native.targets). Not the device: a plain spectrometer that keeps a lamp and a shutter
 * state, switches them when told and reports them. The state is kept in a small file (the path in
 * MMSNT_STATE, else /tmp/MMSNT.state), so that it outlives the program that set it, as the lamp of
 * a real spectrometer keeps burning after ChrRuntime has closed. Lamp off and shutter closed when
 * there is no file yet. With MMSNT_NO_DEVICE set (by a test), no spectrometer answers: MmsInit fails.
 * Once started (MmsStart: integration and slice time in ms), it takes a spectrum of the scan length
 * that MmsInit was given every slice time, and MmsGetSpec hands them out in order: the dark level
 * alone while the lamp is off or the shutter closed, else the dark level plus a plain lamp curve
 * scaled by the integration time (full scale 65535), dimmed by a sample band that passes once a
 * minute (the clock). */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>

typedef struct {
    uint16_t us_scanlength;
    float f_darkdata[2048];
} spec_data;

static const char *state_path(void)
{
    const char *p = getenv("MMSNT_STATE");
    return (p && *p) ? p : "/tmp/MMSNT.state";
}

static void load_state(int *lamp, int *shutter)
{
    FILE *f = fopen(state_path(), "r");
    *lamp = *shutter = 0;
    if (f) {
        if (fscanf(f, "lamp %d shutter %d", lamp, shutter) != 2)
            *lamp = *shutter = 0;
        fclose(f);
    }
}

static void save_state(int lamp, int shutter)
{
    FILE *f = fopen(state_path(), "w");
    if (f) {
        fprintf(f, "lamp %d shutter %d\n", lamp, shutter);
        fclose(f);
    }
}

static int scan_length;
static float int_time, slice_time;
static double started;
static long taken;

static double now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_REALTIME, &ts);
    return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

static float dark(int i)
{
    return 200.0f + (float)(i % 7);
}

/* Non-zero: the spectrometer answered; its dark spectrum is written into lpDest. */
int16_t MmsInit(spec_data *lpDest, int64_t *lpData)
{
    const char *none = getenv("MMSNT_NO_DEVICE");
    int i;
    (void)lpData;
    if (none && *none)
        return 0;
    scan_length = lpDest->us_scanlength > 2048 ? 2048 : lpDest->us_scanlength;
    for (i = 0; i < scan_length; i++)
        lpDest->f_darkdata[i] = dark(i);
    return 1;
}

/* Non-zero: the scan runs from now, one spectrum each fResTime ms. */
int16_t MmsStart(float fIntTime, float fResTime)
{
    if (scan_length <= 0 || fIntTime <= 0 || fResTime <= 0)
        return 0;
    int_time = fIntTime;
    slice_time = fResTime;
    started = now_ms();
    taken = 0;
    return 1;
}

/* The oldest spectrum not yet read into f (at most Max values): the count of values, 0 when none
 * waits; More is the count still waiting after it. At most 100 wait, older ones are dropped. */
int16_t MmsGetSpec(float *f, uint16_t Max, int16_t *More)
{
    int lamp, shutter, i, n = scan_length < Max ? scan_length : Max;
    long due;
    double t, band;
    *More = 0;
    if (slice_time <= 0)
        return 0;
    due = (long)((now_ms() - started) / slice_time);
    if (due - taken > 100)
        taken = due - 100;
    if (due <= taken)
        return 0;
    taken++;
    load_state(&lamp, &shutter);
    t = fmod((started + taken * slice_time) / 1000.0, 60.0);
    band = 0.15 * exp(-(t - 30) * (t - 30) / 32.0);
    for (i = 0; i < n; i++) {
        double x = (double)i / scan_length;
        f[i] = dark(i);
        if (lamp && shutter)
            f[i] = (float)fmin(65535.0, f[i] + int_time * 600.0 * (0.2 + sin(M_PI * x)) * pow(10.0, -band * exp(-(x - 0.3) * (x - 0.3) / 0.005)));
    }
    *More = (int16_t)(due - taken);
    return (int16_t)n;
}

/* The parameter string of the configuration: this spectrometer has none to refuse. */
char *SetDeviceParameter(const char *Parameter)
{
    (void)Parameter;
    return NULL;
}

void MmsSetLamp(int32_t bOn)
{
    int lamp, shutter;
    load_state(&lamp, &shutter);
    save_state(bOn != 0, shutter);
}

void MmsSetShutter(int32_t bOpen)
{
    int lamp, shutter;
    load_state(&lamp, &shutter);
    save_state(lamp, bOpen != 0);
}

int16_t MmsLampStatus(void)
{
    int lamp, shutter;
    load_state(&lamp, &shutter);
    return (int16_t)lamp;
}

int16_t MmsShutterStatus(void)
{
    int lamp, shutter;
    load_state(&lamp, &shutter);
    return (int16_t)shutter;
}

/* Nothing is held open between calls: each switch is written at once. */
void MmsExit(void)
{
}
