/* Stand-in for the Windows DLLs wininet and shlwapi under Mono on Linux, mapped by <dllmap>
   in velteNex.exe.config. Built with gcc by the program's build. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 2

/* Connected by LAN when a network interface other than loopback is up. */
int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *ifa;
    int up = 0;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
        if ((ifa->ifa_flags & IFF_UP) && !(ifa->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    if (flags != NULL)
        *flags = up ? INTERNET_CONNECTION_LAN : 0;
    return up;
}

/* There is no dial-up here: nothing is dialled. */
int InternetAutodial(int flags, int parent)
{
    (void)flags;
    (void)parent;
    return 0;
}

/* True for a UNC path such as \\server\share. */
int PathIsNetworkPath(const char *path)
{
    return path != NULL && path[0] == '\\' && path[1] == '\\' && path[2] != '\0' && path[2] != '\\';
}
