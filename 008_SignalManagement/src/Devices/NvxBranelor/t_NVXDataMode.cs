namespace SignalManagement.Devices.NvxBranelor
{
    /// <summary>
    /// Explicit values are passed to native code, so keep them fixed.
    /// </summary>
    enum t_NVXDataMode
    {
        dmNormal = 0,   //обычный ЭЭГ
        dm50kHz = 1,    //50 кГц (спайки)
        dmNVData = 2    //плата NV-DataStation
    }
}
