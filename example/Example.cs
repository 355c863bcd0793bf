/*
 * Creates a Reader, refreshes it, then prints CPU, per-core, per-CPU and RAM figures to the
 * console.
 */
#:project ../src/CoreTempReader.csproj
// Does what a COM script client does with CoreTempReader.Reader: Refresh, then read the figures.
using CoreTempReader;

ICoreTempInterface reader = new Reader();
try
{
    reader.Refresh();
}
catch (Exception e)
{
    // A failed Refresh only prints its message here, so every figure below is still read and
    // printed.
    Console.WriteLine(e.Message);
}
Console.WriteLine($"{reader.CPUName}: {reader.CPUCount} CPU(s), {reader.CoreCount} cores each");
Console.WriteLine($"{reader.CPUSpeed} MHz, FSB {reader.FSBSpeed} MHz, x{reader.Multiplier}, VID {reader.VID} V");
string unit = (reader.Fahrenheit ? "°F" : "°C") + (reader.DeltaToTjMax ? " to TjMax" : "");
// Core indexes run across all CPUs together, so 2 CPUs of 3 cores give indexes 0 to 5.
for (int i = 0; i < reader.CPUCount * reader.CoreCount; i++)
    Console.WriteLine($"Core {i}: {reader.GetTemp(i)} {unit}, load {reader.GetLoad(i)}%, x{reader.GetMultipliers(i)}");
for (int i = 0; i < reader.CPUCount; i++)
    Console.WriteLine($"CPU {i}: TjMax {reader.GetTjMax(i)}" + (reader.IsTdpSupported ? $", TDP {reader.GetTdp(i)} W" : "")
        + (reader.IsPowerSupported ? $", power {reader.GetPower(i)} W" : ""));
Console.WriteLine($"RAM: {reader.RAMUsed} of {reader.RAMTotal} MB used ({reader.RAMLoad}%)");
