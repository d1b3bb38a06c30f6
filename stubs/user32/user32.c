/* Stand-in for the Windows user32.dll under Mono on Linux, for the functions that the parts
 * import from it (stubs/Native.targets maps user32.dll to this library). Windows Forms under
 * Mono keeps its windows and device contexts to itself, so none of these reaches a window:
 * each answers as Windows does for a handle that is no window, and draws nothing.
 * InvertRect: DADView's cursor and zoom frame (not drawn). ShowWindow, UpdateWindow, IsIconic,
 * SendMessageW: ChrRuntime handing a second start over to the window of the first. */
#include <stdint.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

int InvertRect(int hdc, RECT *rect)
{
    return 0;
}

int ShowWindow(void *window, int show)
{
    return 0;
}

int UpdateWindow(void *window)
{
    return 0;
}

int IsIconic(void *window)
{
    return 0;
}

int SendMessageW(void *window, uint32_t message, uint32_t wparam, void *lparam)
{
    return 0;
}
