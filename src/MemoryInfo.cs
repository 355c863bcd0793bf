/*
 * Reads physical memory from one GlobalMemoryStatusEx call into three integer properties.
 * GetMemoryStatus must run before they hold anything but zero, and each call replaces all three.
 */
using System;
using System.Runtime.InteropServices;

namespace SystemInfo
{

    /// <summary>
    /// Physical memory figures, in megabytes, from kernel32's GlobalMemoryStatusEx; GetMemoryStatus
    /// updates them.
    /// </summary>
    public class MemoryInfo
    {
        /// <summary>
        /// Sequential layout keeps the fields in declared order, so the struct matches the buffer
        /// the native call fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MEMORYSTATUSEX
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }
        [DllImport("kernel32")]
        private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

        public int TotalPhys { get; private set; }
        public int FreePhys { get; private set; }
        public int MemoryLoad { get; private set; }
        public void GetMemoryStatus()
        {
            MEMORYSTATUSEX status = new MEMORYSTATUSEX();
            // GlobalMemoryStatusEx needs dwLength set to the struct's size before the call.
            status.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            GlobalMemoryStatusEx(ref status);
            // 1048576 is 1024 × 1024 bytes, and integer division truncates: 8,589,934,592 bytes
            // gives 8192 MB.
            TotalPhys = (int)(status.ullTotalPhys / 1048576);
            FreePhys = (int)(status.ullAvailPhys / 1048576);
            // dwMemoryLoad is the percent of physical memory in use, from 0 to 100.
            MemoryLoad = (int)status.dwMemoryLoad;
        }
    }
}
