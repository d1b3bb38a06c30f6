/* Stand-in for the modem lines of a serial port, for tests and tries on this machine: an
 * LD_PRELOAD library (LD_PRELOAD=out/libptyserialstub.so, stubs/Native.targets) that lets Mono's SerialPort open a
 * pseudo-terminal made by socat, where a device stand-in answers at the other end. A
 * pseudo-terminal has no modem lines, so TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC fail there and
 * SerialPort.Open throws "Inappropriate ioctl for device". Here they succeed on a pseudo-terminal:
 * the lines that this side sets (DTR, RTS) are kept per descriptor and read back; no line of the
 * other end is reported. Every other call goes to the real ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 4096

static int lines[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result, *bits;
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == 0 || errno != ENOTTY || fd < 0 || fd >= MAX_FD || !arg || !isatty(fd))
        return result;
    bits = arg;
    switch (request) {
    case TIOCMGET: *bits = lines[fd]; return 0;
    case TIOCMSET: lines[fd] = *bits; return 0;
    case TIOCMBIS: lines[fd] |= *bits; return 0;
    case TIOCMBIC: lines[fd] &= ~*bits; return 0;
    }
    return result;
}
