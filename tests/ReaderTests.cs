/*
 * Writes fixed figures to the shared block through Monitor.Program.Main, then checks what
 * Reader.Refresh reads back, how out-of-range indexes fail, and what the reader holds once the
 * block is gone.
 */
using CoreTempReader;
using Xunit;

public class ReaderTests
{
    /// <summary>
    /// Two CPUs of three cores give six per-core values (indexes 0 to 5) and two per-CPU values
    /// (indexes 0 and 1).
    /// </summary>
    private static Reader ReadTwoCpusOfThreeCores()
    {
        Monitor.Program.Main(new[] { "CPUName=Test CPU", "CPUCount=2", "CoreCount=3",
            "Temp=40,41,42,43,44,45.5", "CoreLoad=1,2,3,4,5,6", "TjMax=100,95", "VID=1.25",
            "CPUSpeed=3600.5", "FSBSpeed=100", "Multiplier=36", "Fahrenheit=true", "DistanceToTjMax=true",
            "TdpSupported=true", "PowerSupported=true", "Tdp=65,95", "Power=30.5,40", "Multipliers=36,35,34,33,32,31.5" });
        var reader = new Reader();
        reader.Refresh();
        return reader;
    }

    [Fact]
    public void RefreshReadsEveryFigureTheMonitorShares()
    {
        var reader = ReadTwoCpusOfThreeCores();
        Assert.Equal(("Test CPU", 2, 3, 3), (reader.CPUName, reader.CPUCount, reader.CoreCount, reader.GetCoreCount));
        Assert.Equal((1.25f, 3600.5f, 100f, 36f), (reader.VID, reader.CPUSpeed, reader.FSBSpeed, reader.Multiplier));
        Assert.True(reader.Fahrenheit && reader.DeltaToTjMax && reader.IsTdpSupported && reader.IsPowerSupported);
        // Index 5 is the last core, the second CPU's third, where the fractional values sit.
        Assert.Equal((45.5f, 6, 31.5f), (reader.GetTemp(5), reader.GetLoad(5), reader.GetMultipliers(5)));
        Assert.Equal((95, 95, 40f), (reader.GetTjMax(1), reader.GetTdp(1), reader.GetPower(1)));
    }

    [Fact]
    public void IndexBeyondTheDataThrows()
    {
        var reader = ReadTwoCpusOfThreeCores();
        // Index 6 is one past the six per-core values, and index 2 is one past the two per-CPU
        // values.
        Assert.Throws<IndexOutOfRangeException>(() => reader.GetTemp(6));
        Assert.Throws<IndexOutOfRangeException>(() => reader.GetTdp(2));
    }

    [Fact]
    public void FailedRefreshDropsCpuFiguresAndKeepsRamCurrent()
    {
        var reader = ReadTwoCpusOfThreeCores();
        // With the block gone, the next Refresh has nothing to read.
        File.Delete("/dev/shm/CoreTempInfo");
        Assert.Equal("Can't read shared memory", Assert.Throws<Exception>(reader.Refresh).Message);
        // After the failed refresh, GetTdp(0) and GetPower(0) are expected to give 0 instead of
        // throwing.
        Assert.Equal((null, 0, 0, 0f), (reader.CPUName, reader.CPUCount, reader.GetTdp(0), reader.GetPower(0)));
        // MemTotal in /proc/meminfo is in kB, so dividing by 1024 gives the megabytes RAMTotal
        // reports.
        var memTotal = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:")).Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
        Assert.Equal(long.Parse(memTotal) / 1024, reader.RAMTotal);
        // RAM figures are expected to stay current even though the CPU figures were dropped.
        Assert.InRange(reader.RAMUsed, 1, reader.RAMTotal);
        Assert.InRange(reader.RAMLoad, 0, 100);
    }
}
