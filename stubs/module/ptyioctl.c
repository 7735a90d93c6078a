/*
 * LD_PRELOAD library of the module stand-in: lets Mono 6.8's SerialPort open a pseudo-terminal.
 * - Mono sets the modem lines (TIOCMGET/TIOCMSET) in every Open; a pty answers those with ENOTTY
 *   on newer kernels and Open fails. Here such a request on a pty reports success (TIOCMGET: all
 *   lines off).
 * - A pty ignores parity (the kernel clears PARENB); glibc's tcsetattr notices and reports EINVAL
 *   after the settings are applied, so Open with Parity.Even fails. Here that EINVAL on a pty
 *   reports success.
 * Every other call goes to the C library unchanged. Built by start.sh:
 *   gcc -shared -fPIC -o libptyioctl.so ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);
typedef int (*tcsetattr_fn)(int, int, const struct termios *);

/* Unix98 pty slaves have the character device majors 136-143. */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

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
        && is_pty(fd)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    errno = err;
    return rc;
}

int tcsetattr(int fd, int action, const struct termios *termios_p)
{
    static tcsetattr_fn real_tcsetattr;
    int rc, err;

    if (!real_tcsetattr)
        real_tcsetattr = (tcsetattr_fn)dlsym(RTLD_NEXT, "tcsetattr");

    rc = real_tcsetattr(fd, action, termios_p);
    err = errno;
    if (rc == -1 && err == EINVAL && is_pty(fd)) {
        errno = 0;
        return 0;
    }
    errno = err;
    return rc;
}
