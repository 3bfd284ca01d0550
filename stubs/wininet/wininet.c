/* Stand-in for the Windows system library wininet.dll, which Linux lacks: exports
   InternetGetConnectedState, the one function that MyDorririaService calls. The machine counts
   as connected when a network interface other than loopback is up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>
#include <stdint.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(uint32_t *description, uint32_t reserved)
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
                connected = 1;
        }
        freeifaddrs(interfaces);
    }
    *description = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
