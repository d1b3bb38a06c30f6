/* Stand-in for the Windows gdi32.dll under Mono on Linux, for the functions that the ZedGraph
 * package imports from it to draw its zoom frame (ReversibleFrame, called while a drag zooms a
 * ZedGraphControl). Mono maps gdi32.dll to libgdiplus, which holds none of them; the dllmap in
 * ZedGraph.dll.config (033_ZedGraph), copied beside ZedGraph.dll, maps it to this library.
 * gdi32 is a renderer: the handle that Mono's Graphics.GetHdc gives is no gdi32 device context,
 * so each function answers as gdi32 does for such a handle, creates no object and draws nothing.
 * The frame is not shown; the drag still zooms the chart when the mouse is released. */
#include <stdint.h>

#define CLR_INVALID 0xFFFFFFFF

void *CreatePen(int32_t style, int32_t width, uint32_t color)
{
    return 0;
}

void *GetStockObject(int32_t index)
{
    return 0;
}

void *SelectObject(void *dc, void *object)
{
    return 0;
}

int32_t SetROP2(void *dc, int32_t mode)
{
    return 0;
}

uint32_t SetBkColor(void *dc, uint32_t color)
{
    return CLR_INVALID;
}

int32_t Rectangle(void *dc, int32_t left, int32_t top, int32_t right, int32_t bottom)
{
    return 0;
}

int32_t DeleteObject(void *object)
{
    return 0;
}
