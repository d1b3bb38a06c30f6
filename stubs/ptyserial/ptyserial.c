/* Stand-in for the modem lines of a serial port, for pseudo-terminals (LD_PRELOAD=libptyserial.so).
 * Not a device: Mono's SerialPort sets DTR and RTS when it opens a port, and a pseudo-terminal (the
 * end of a socat pair that a test or a device stand-in holds) refuses those ioctls with ENOTTY. Here
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC go to the real ioctl first; where it refuses, the lines
 * are kept for that descriptor in this library, as a port with nothing on its modem lines. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, request, arg);
    if (r == 0 || errno != ENOTTY || fd < 0 || fd >= 1024)
        return r;
    switch (request) {
    case TIOCMGET: *(int *)arg = lines[fd]; return 0;
    case TIOCMSET: lines[fd] = *(int *)arg; return 0;
    case TIOCMBIS: lines[fd] |= *(int *)arg; return 0;
    case TIOCMBIC: lines[fd] &= ~*(int *)arg; return 0;
    }
    return r;
}
