/*
 * Stand-in for the Windows "user32" library (built as libuser32.so), imported by
 * DPUISideViewManager to minimise the window. There is no window: GetActiveWindow hands out a
 * dummy non-null handle and ShowWindow prints what it was asked to do ("window: ..."), flushed.
 */
#include <stdio.h>

#define EXPORT __attribute__((visibility("default")))

#define SW_MINIMIZE 6

static int the_window; /* its address is the dummy handle */

EXPORT void *GetActiveWindow(void) { return &the_window; }

/* C# declares the result as bool (4-byte BOOL). */
EXPORT int ShowWindow(void *hwnd, int cmd)
{
    (void)hwnd;
    if (cmd == SW_MINIMIZE)
        puts("window: minimised");
    else
        printf("window: show %d\n", cmd);
    fflush(stdout);
    return 1;
}
