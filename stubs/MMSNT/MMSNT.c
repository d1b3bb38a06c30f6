/* Stand-in for MMSNT.dll, the driver of the diode-array detector's spectrometer (Linux, Mono dllmap
 * "MMSNT.dll" -> libMMSNTstub.so, stubs/Native.targets). Not the device: a plain spectrometer that keeps a lamp and a shutter
 * state, switches them when told and reports them. The state is kept in a small file (the path in
 * MMSNT_STATE, else /tmp/MMSNT.state), so that it outlives the program that set it, as the lamp of
 * a real spectrometer keeps burning after ChrRuntime has closed. Lamp off and shutter closed when
 * there is no file yet. With MMSNT_NO_DEVICE set (by a test), no spectrometer answers: MmsInit fails. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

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

/* Non-zero: the spectrometer answered. */
int16_t MmsInit(spec_data *lpDest, int64_t *lpData)
{
    const char *none = getenv("MMSNT_NO_DEVICE");
    (void)lpDest; (void)lpData;
    return (none && *none) ? 0 : 1;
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
