/*
 * Stand-in for the engine IPC library "engine-ipc-master-lib" (built as
 * libengine-ipc-master-lib.so), imported by DPAudioManager to send the chain configuration to the
 * engine process. There is no engine process: the connection is a flag, and each message sent is
 * printed as one line on stdout ("ipc: <msg>"), flushed at once.
 *
 * Results: 0 success; -1 not connected (send) or nothing to close (destroy); -2 null message.
 */
#include <stdio.h>

#define EXPORT __attribute__((visibility("default")))

static int connected;

EXPORT int NATIVE_COMMUNICATION_INIT_CONNECTION(void)
{
    if (connected) {
        puts("ipc: already connected");
    } else {
        connected = 1;
        puts("ipc: connected");
    }
    fflush(stdout);
    return 0;
}

EXPORT int NATIVE_COMMUNICATION_DESTROY_CONNECTION(void)
{
    if (!connected) {
        puts("ipc: not connected, nothing to close");
        fflush(stdout);
        return -1;
    }
    connected = 0;
    puts("ipc: disconnected");
    fflush(stdout);
    return 0;
}

EXPORT int NATIVE_COMMUNICATION_SEND_TO_ENGINE(const char *msg)
{
    if (msg == NULL) {
        puts("ipc: null message not sent");
        fflush(stdout);
        return -2;
    }
    if (!connected) {
        printf("ipc: not connected, message dropped: %s\n", msg);
        fflush(stdout);
        return -1;
    }
    printf("ipc: %s\n", msg);
    fflush(stdout);
    return 0;
}
