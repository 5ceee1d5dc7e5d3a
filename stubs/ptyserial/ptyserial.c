/* Stand-in for a serial device's modem lines: a socat pseudo-terminal has no RTS/DTR/CTS/DSR, so Mono's
   SerialPort can't open it. Preloaded into mono (LD_PRELOAD), this keeps those lines per descriptor. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines[4096];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    int *arg = va_arg(ap, int *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY && fd >= 0 && fd < 4096 && isatty(fd)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET) *arg = lines[fd];
        else if (request == TIOCMSET) lines[fd] = *arg;
        else if (request == TIOCMBIS) lines[fd] |= *arg;
        else lines[fd] &= ~*arg;
        return 0;
    }
    return result;
}
