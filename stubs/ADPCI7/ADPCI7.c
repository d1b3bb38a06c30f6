/* Stand-in for ADPCI7.dll, the driver of the A/D converter board and net box, under Mono on
 * Linux, for the functions that ChrRuntime, SytaRio and nChromConfig import (stubs/Native.targets
 * maps ADPCI7.dll to this library). The board is a device that is not here: the driver finds no
 * board. Queries answer "nothing there" as the callers read it: no firmware, an empty serial that
 * no check accepts, no channel (status -1, which the runtime skips), no samples, no serial data,
 * no start signal, all events off, no data-source plug-in loaded. Commands to a board are taken
 * and do nothing (0), so the runtime's demo mode, which replays a file in place of the board,
 * starts its channels as it does on Windows. */
#include <stdint.h>

const char *GetFirmwareVersion(void)
{
    return 0;
}

void getserial(char *serial, int16_t channel)
{
    if (serial)
        serial[0] = 0;
}

int32_t checkserial(const char *serial)
{
    return 0;
}

int16_t get_channel_status(int16_t channel)
{
    return -1;
}

void set_channel_status(int16_t channel, int16_t status)
{
}

int16_t set_draw_para_n(int16_t channel, uint16_t timer)
{
    return 0;
}

int16_t start_draw(int16_t channel)
{
    return 0;
}

int16_t stop_timer(int16_t channel)
{
    return 0;
}

int16_t ReadData(int16_t channel, float *values, int16_t points, int16_t *status, int16_t instrument)
{
    if (status)
        *status = 0;
    return 0;
}

int16_t check_start(int16_t channel)
{
    return 0;
}

int16_t set_URL(const char *url1, const char *url2, int16_t interval)
{
    return 0;
}

int16_t SendRS(int16_t channel, const char *data)
{
    return 0;
}

int16_t GetRS(int16_t channel, char *data)
{
    if (data)
        data[0] = 0;
    return 0;
}

int32_t LoadDataSource(const char *path, const char *parameter)
{
    return 0;
}

void UnloadDataSource(void)
{
}

void set_event(int16_t number, int16_t on)
{
}

uint32_t get_boxstatus(void)
{
    return 0;
}
