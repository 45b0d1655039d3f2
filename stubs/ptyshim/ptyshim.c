/* Stand-in for the modem lines of a serial port: an LD_PRELOAD shim so that Mono's
 * System.IO.Ports.SerialPort can open a pseudo-terminal (the tracker and modem stand-ins).
 * Mono sets DTR and RTS with TIOCMGET/TIOCMSET when it opens a port; a pty rejects these
 * ioctls, so for a terminal that rejects them the shim keeps the line bits itself and
 * reports carrier, DSR and CTS as present. Every other ioctl goes to libc unchanged.
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/libptyshim.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FDS 4096

static int (*real_ioctl)(int, unsigned long, ...);
static int line_bits[MAX_FDS];

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, arg);
    if (result != -1 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= MAX_FDS || !isatty(fd))
        return result;

    switch (request) {
    case TIOCMGET:
        *(int *)arg = line_bits[fd] | TIOCM_CAR | TIOCM_DSR | TIOCM_CTS;
        return 0;
    case TIOCMSET:
        line_bits[fd] = *(int *)arg;
        return 0;
    case TIOCMBIS:
        line_bits[fd] |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        line_bits[fd] &= ~*(int *)arg;
        return 0;
    }
    return result;
}
