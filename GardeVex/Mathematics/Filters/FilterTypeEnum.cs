namespace GardeVex.Mathematics.Filters
{
    /// <summary>
    /// Kind of a filter. The short names (LPF, HPF, BSF) and NotchBandPass are the same kinds under
    /// the names some callers use.
    /// </summary>
    public enum FilterTypeEnum
    {
        LowPass,
        HighPass,
        BandStop,
        LPF = LowPass,
        HPF = HighPass,
        BSF = BandStop,
        NotchBandPass = BandStop
    }
}
