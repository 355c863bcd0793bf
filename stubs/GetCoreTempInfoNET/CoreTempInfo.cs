// Stand-in for the outside library GetCoreTempInfoNET: reads the block that stubs/Monitor shares in
// /dev/shm/CoreTempInfo (BinaryWriter, fields in a fixed order, each list led by its length).
using System;
using System.IO;
using System.Linq;

namespace GetCoreTempInfoNET
{
    public class CoreTempInfo
    {
        public uint[] GetCoreLoad, GetTjMax, GetTdp;
        public float[] GetTemp, GetPower, GetMultipliers;
        public uint GetCoreCount, GetCPUCount;
        public float GetVID, GetCPUSpeed, GetFSBSpeed, GetMultiplier;
        public string GetCPUName;
        public bool IsFahrenheit, IsDistanceToTjMax, IsTdpSupported, IsPowerSupported;

        /// <summary>
        /// Returns false when the monitor shares no block; a list it leaves empty stays null.
        /// </summary>
        public bool GetData()
        {
            if (!File.Exists("/dev/shm/CoreTempInfo"))
            {
                return false;
            }
            using (var r = new BinaryReader(File.OpenRead("/dev/shm/CoreTempInfo")))
            {
                GetCPUName = r.ReadString();
                GetCPUCount = r.ReadUInt32();
                GetCoreCount = r.ReadUInt32();
                GetVID = r.ReadSingle();
                GetCPUSpeed = r.ReadSingle();
                GetFSBSpeed = r.ReadSingle();
                GetMultiplier = r.ReadSingle();
                IsFahrenheit = r.ReadBoolean();
                IsDistanceToTjMax = r.ReadBoolean();
                IsTdpSupported = r.ReadBoolean();
                IsPowerSupported = r.ReadBoolean();
                GetCoreLoad = ReadList(r, r.ReadUInt32);
                GetTjMax = ReadList(r, r.ReadUInt32);
                GetTdp = ReadList(r, r.ReadUInt32);
                GetTemp = ReadList(r, r.ReadSingle);
                GetPower = ReadList(r, r.ReadSingle);
                GetMultipliers = ReadList(r, r.ReadSingle);
            }
            return true;
        }

        private static T[] ReadList<T>(BinaryReader r, Func<T> read)
        {
            int count = r.ReadInt32();
            return count == 0 ? null : Enumerable.Range(0, count).Select(i => read()).ToArray();
        }
    }
}
