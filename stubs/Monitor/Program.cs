// Stand-in for the temperature monitor, the host program that reads the CPU's sensors: shares the
// figures given as field=value arguments in /dev/shm/CoreTempInfo, the block that the
// GetCoreTempInfoNET stand-in reads. Lists are comma-separated; a field left out is 0 or empty.
using System.Globalization;

namespace Monitor
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var fields = args.Select(a => a.Split('=', 2)).ToDictionary(f => f[0], f => f[1]);
            string Field(string name) => fields.GetValueOrDefault(name, "");
            string[] List(string name) => Field(name).Split(',', StringSplitOptions.RemoveEmptyEntries);
            float Number(string text) => text == "" ? 0 : float.Parse(text, CultureInfo.InvariantCulture);

            using var w = new BinaryWriter(File.Create("/dev/shm/CoreTempInfo"));
            w.Write(Field("CPUName"));
            foreach (var name in new[] { "CPUCount", "CoreCount" })
                w.Write((uint)Number(Field(name)));
            foreach (var name in new[] { "VID", "CPUSpeed", "FSBSpeed", "Multiplier" })
                w.Write(Number(Field(name)));
            foreach (var name in new[] { "Fahrenheit", "DistanceToTjMax", "TdpSupported", "PowerSupported" })
                w.Write(Field(name) == "true");
            void WriteList(string name, Action<string> write)
            {
                var items = List(name);
                w.Write(items.Length);
                foreach (var item in items)
                    write(item);
            }
            foreach (var name in new[] { "CoreLoad", "TjMax", "Tdp" })
                WriteList(name, item => w.Write((uint)Number(item)));
            foreach (var name in new[] { "Temp", "Power", "Multipliers" })
                WriteList(name, item => w.Write(Number(item)));
        }
    }
}
