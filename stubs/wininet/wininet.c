/*
 * Stand-in for Windows' wininet.dll, which Mono on Linux lacks. It holds the one function that
 * WinInetWrapper.IsConnectedToInternet calls, InternetGetConnectedState, and answers it from the
 * machine's network interfaces: connected over a LAN when an interface other than loopback is up
 * and running, else offline. Mono maps wininet.dll to it through ServiceGateway.dll.config.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

/* the values of WinInetWrapper.InternetConnectionState */
#define INTERNET_CONNECTION_LAN 0x01
#define INTERNET_CONNECTION_OFFLINE 0x20

int InternetGetConnectedState(int *state, int reserved)
{
    struct ifaddrs *interfaces, *entry;
    int connected = 0;

    (void)reserved;
    if (getifaddrs(&interfaces) == 0)
    {
        for (entry = interfaces; entry != NULL; entry = entry->ifa_next)
        {
            unsigned int flags = entry->ifa_flags;
            if ((flags & IFF_UP) && (flags & IFF_RUNNING) && !(flags & IFF_LOOPBACK))
            {
                connected = 1;
            }
        }
        freeifaddrs(interfaces);
    }

    *state = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
