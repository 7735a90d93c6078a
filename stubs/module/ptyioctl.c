/*
 * LD_PRELOAD library of the module stand-in: lets Mono 6.8's SerialPort open a pseudo-terminal.
 * Mono sets the modem lines (TIOCMGET/TIOCMSET) in every Open; a pty answers those with ENOTTY on
 * newer kernels and Open fails. This ioctl passes every call to the C library's and, only when a
 * modem-line request fails with ENOTTY or EINVAL on a terminal, reports success instead (TIOCMGET:
 * all lines off). Built by start.sh: gcc -shared -fPIC -o libptyioctl.so ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int rc, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    err = errno;
    if (rc == -1 && (err == ENOTTY || err == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && isatty(fd)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    errno = err;
    return rc;
}
