/* Stand-in for Windows' kernel32: GlobalMemoryStatusEx, with the MEMORYSTATUSEX layout, filled from
   Linux's sysinfo(2). Built by the Makefile into libkernel32.so. */
#include <stdint.h>
#include <sys/sysinfo.h>

typedef struct {
    uint32_t dwLength, dwMemoryLoad;
    uint64_t ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile;
    uint64_t ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
} MEMORYSTATUSEX;

int GlobalMemoryStatusEx(MEMORYSTATUSEX *status)
{
    struct sysinfo info;
    if (sysinfo(&info) != 0)
        return 0;
    status->ullTotalPhys = (uint64_t)info.totalram * info.mem_unit;
    status->ullAvailPhys = (uint64_t)info.freeram * info.mem_unit;
    status->dwMemoryLoad = (uint32_t)(100 - status->ullAvailPhys * 100 / status->ullTotalPhys);
    return 1;
}
