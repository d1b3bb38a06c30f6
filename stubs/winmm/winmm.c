/* Stand-in for the Windows winmm.dll under Mono on Linux, for the joystick function that
 * GamePortStart and ChrRuntime's hardware analysis import (stubs/Native.targets maps winmm.dll to
 * this library). It answers as the Windows function does when no joystick is plugged in. */
#include <stdint.h>

#define JOYERR_UNPLUGGED 167

typedef struct { uint32_t x, y, z, buttons; } JOYINFO;

uint32_t joyGetPos(uint32_t joystick, JOYINFO *info)
{
    return JOYERR_UNPLUGGED;
}
