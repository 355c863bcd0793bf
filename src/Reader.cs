/*
 * Exposes processor and memory readings to COM by wrapping two helpers: a CoreTempInfo that reads
 * processor data from shared memory, and a MemoryInfo that holds physical-memory figures. Refresh
 * reloads both. Every getter then returns a field of whatever snapshot the last Refresh left,
 * casting to int where the interface asks for it. Getters never reload, so callers should call
 * Refresh before reading.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace CoreTempReader
{

    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only ICoreTempInterface and no generated class
    /// interface. The GUID serves as the class identifier.
    /// </summary>
    [
    ClassInterface(ClassInterfaceType.None),
    Guid("083f5ae0-2b0a-11dd-bd0b-0800200c9a66"),
    ComVisible(true),
    ]
    public class Reader : ICoreTempInterface, IDisposable
    {
        /// <summary>
        /// This field is replaced whenever a refresh fails, so it is the only state here that
        /// changes identity.
        /// </summary>
        private GetCoreTempInfoNET.CoreTempInfo CTinfo = new GetCoreTempInfoNET.CoreTempInfo();
        private SystemInfo.MemoryInfo MemInfo = new SystemInfo.MemoryInfo();
        /// <summary>
        /// The index is passed straight through without a range check, and neither is the index in
        /// GetTemp and GetTjMax.
        /// </summary>
        public int GetLoad(int index)
        {
            return (int)CTinfo.GetCoreLoad[index];
        }
        public float GetTemp(int index)
        {
            return CTinfo.GetTemp[index];
        }
        public int GetTjMax(int index)
        {
            return (int)CTinfo.GetTjMax[index];
        }
        /// <summary>
        /// Memory status is read first, so the RAM figures update even when the shared-memory read
        /// fails. On failure, CTinfo is swapped for a fresh, unloaded instance before the throw, so
        /// later getters read that instance rather than the last good snapshot.
        /// </summary>
        public void Refresh()
        {
            MemInfo.GetMemoryStatus();
            if (!CTinfo.GetData())
            {
                CTinfo = new GetCoreTempInfoNET.CoreTempInfo();
                throw new Exception("Can't read shared memory");
            }
        }
        /// <summary>
        /// This duplicates CoreCount but is not on the interface, so only .NET callers can reach
        /// it.
        /// </summary>
        public int GetCoreCount
        {
            get
            {
                return (int)CTinfo.GetCoreCount;
            }
        }
        #region " IDisposable "
        /// <summary>
        /// Releases nothing; both helper objects are left to the garbage collector.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
        #region " Properties"
        public int CoreCount
        {
            get
            {
                return (int)CTinfo.GetCoreCount;
            }
        }
        public int CPUCount
        {
            get
            {
                return (int)CTinfo.GetCPUCount;
            }
        }
        public float VID
        {
            get
            {
                return CTinfo.GetVID;
            }
        }
        public float CPUSpeed
        {
            get
            {
                return CTinfo.GetCPUSpeed;
            }
        }
        public float FSBSpeed
        {
            get { return CTinfo.GetFSBSpeed; }
        }
        public float Multiplier
        {
            get
            {
                return CTinfo.GetMultiplier;
            }
        }
        public string CPUName
        {
            get
            {
                return CTinfo.GetCPUName;
            }
        }
        public bool Fahrenheit
        {
            get
            {
                return CTinfo.IsFahrenheit;
            }
        }
        public bool DeltaToTjMax
        {
            get
            {
                return CTinfo.IsDistanceToTjMax;
            }
        }
        public int RAMTotal
        {
            get
            {
                return MemInfo.TotalPhys;
            }
        }
        public int RAMUsed
        {
            get
            {
                // Derived from the last memory snapshot. For example, TotalPhys 16000 with
                // FreePhys 4000 gives 12000, in whatever unit MemoryInfo reports.
                return (MemInfo.TotalPhys - MemInfo.FreePhys);
            }
        }
        public int RAMLoad
        {
            get
            {
                return MemInfo.MemoryLoad;
            }
        }
        public bool IsTdpSupported
        {
            get
            {
                return CTinfo.IsTdpSupported;
            }
        }
        public bool IsPowerSupported
        {
            get
            {
                return CTinfo.IsPowerSupported;
            }
        }
        #endregion
        /// <summary>
        /// A null TDP array yields 0 for any index, so a missing reading looks the same as a real
        /// zero.
        /// </summary>
        public int GetTdp(int Index)
        {
            if (CTinfo.GetTdp == null)
            {
                return 0;
            }
            else
            {
                return (int)CTinfo.GetTdp[Index];
            }
        }
        /// <summary>
        /// As with GetTdp, a null power array gives 0, and otherwise the index is unchecked.
        /// </summary>
        public float GetPower(int Index)
        {
            if (CTinfo.GetPower == null)
            {
                return 0;
            }
            else
            {
                return CTinfo.GetPower[Index];
            }
        }
        /// <summary>
        /// A null multiplier array gives 0, and otherwise the index is used as given.
        /// </summary>
        public float GetMultipliers(int Index)
        {
            if (CTinfo.GetMultipliers == null)
            {
                return 0;
            }
            else
            {
                return CTinfo.GetMultipliers[Index];
            }
        }
    }
}
