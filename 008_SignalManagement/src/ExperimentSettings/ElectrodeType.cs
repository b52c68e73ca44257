/*
 * Channel kinds for experiment settings; their values follow declaration order, with EXT as zero.
 */
namespace SignalManagement.ExperimentSettings
{
    public enum ElectrodeType
    {
        EXT,
        EEG,
        EOG,
        EMG,
        ECG,
        Resp,
        CPAP,
        Pres,
        Micro,
        HF,
        SaO2,
        Pos,
        GSR,
        PPG,
        IMP,
        Temp
    }
}
