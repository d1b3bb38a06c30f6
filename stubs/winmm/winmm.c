/* Stand-in for the Windows winmm.dll under Mono on Linux, for the joystick function that
 * GamePortStart and ChrRuntime's hardware analysis import (stubs/Native.targets maps winmm.dll to
 * this library). It answers as the Windows function does when no joystick is plugged in. Only a
 * test's own call plugs one in: with WINMM_JOY_BUTTONS set (a number, the mask of the pressed
 * buttons, read anew on each call), the joystick answers, centred, with those buttons. */
#include <stdint.h>
#include <stdlib.h>

#define JOYERR_NOERROR 0
#define JOYERR_UNPLUGGED 167

typedef struct { uint32_t x, y, z, buttons; } JOYINFO;

uint32_t joyGetPos(uint32_t joystick, JOYINFO *info)
{
    const char *buttons = getenv("WINMM_JOY_BUTTONS");
    if (!buttons || !*buttons)
        return JOYERR_UNPLUGGED;
    info->x = info->y = info->z = 32767;
    info->buttons = (uint32_t)strtoul(buttons, NULL, 0);
    return JOYERR_NOERROR;
}
