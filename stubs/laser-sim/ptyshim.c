/*
 * Stand-in support for the laser device (stubs/laser-sim): an LD_PRELOAD shim that lets Mono's
 * SerialPort open a pseudo-terminal. Mono asks for the modem lines (TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC), which a pty does not have; when such a call fails with ENOTTY or EINVAL it reports
 * success with no lines set. Every other ioctl goes through unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/abs/path/libptyshim.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
