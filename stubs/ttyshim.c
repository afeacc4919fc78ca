/* Stand-in for a serial cable: an LD_PRELOAD library that lets Mono's SerialPort open a pty.
 *
 * Mono sets the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) and a rate that has no
 * termios constant (TIOCGSERIAL, TIOCSSERIAL); a pty refuses them all with ENOTTY or EINVAL.
 * Where the real call fails so, this answers as a line with no modem signals would. Every other
 * request, and every request that the real call serves, goes to the real ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == 0 || (errno != ENOTTY && errno != EINVAL))
        return rc;
    switch (request) {
    case TIOCMGET:
        *(int *)arg = 0;
        return 0;
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
    case TIOCSSERIAL:
        return 0;
    case TIOCGSERIAL:
        memset(arg, 0, sizeof(struct serial_struct));
        ((struct serial_struct *)arg)->baud_base = 115200;
        return 0;
    }
    return rc;
}
