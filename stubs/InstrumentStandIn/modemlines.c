/* STAND-IN for the modem lines and line settings of a real serial port (preloaded: LD_PRELOAD=modemlines.so mono ...).
   A pseudo-terminal refuses the ioctls that read and set DTR/RTS, which Mono's SerialPort always calls, and those of a
   custom baud rate (e.g. 1000000); this answers those six with success when the real call fails with ENOTTY, and passes
   every other call through. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <linux/serial.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, argument);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC
            || request == TIOCGSERIAL || request == TIOCSSERIAL)) {
        if (request == TIOCMGET) *(int *)argument = 0;
        if (request == TIOCGSERIAL) memset(argument, 0, sizeof(struct serial_struct));
        return 0;
    }
    return result;
}
