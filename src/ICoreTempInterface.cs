/*
 * Declares the dispatch-only COM contract for processor and memory readings: per-index load,
 * temperature, TjMax, TDP, power and multiplier, plus CPU-wide values and RAM figures. Refresh is
 * a separate call from the getters.
 */
using System;
using System.Runtime.InteropServices;


namespace CoreTempReader
{

    /// <summary>
    /// The fixed GUID identifies the interface to registered COM clients. IDispatch-only binding
    /// means those clients resolve members by name at run time.
    /// </summary>
    [
    Guid("A52A4CCE-8A96-42b3-9D06-5173E6E6334B"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface ICoreTempInterface
    {
        #region "Functions"
        void Refresh();
        int GetLoad(int Index);
        int GetTjMax(int Index);

        #endregion
        #region "Properties"
        int CoreCount { get; }
        int CPUCount { get; }

        float GetTemp(int Index);
        float VID { get; }
        float CPUSpeed { get; }
        float FSBSpeed { get; }
        float Multiplier { get; }

        string CPUName { get; }
        bool Fahrenheit { get; }
        bool DeltaToTjMax { get; }

        int RAMTotal { get; }
        int RAMUsed { get; }
        int RAMLoad { get; }

        bool IsTdpSupported { get; }
        bool IsPowerSupported { get; }
        int GetTdp(int Index);
        float GetPower(int Index);
        float GetMultipliers(int Index);
        #endregion
    }
}
