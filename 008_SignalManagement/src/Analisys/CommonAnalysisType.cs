/*
 * Enumerates the kinds of analysis, with None as the default zero value.
 */
namespace SignalManagement.Analisys
{


    public enum CommonAnalysisType
    {
        None,
        ECG,
        PPG,
        GSR,
        Resp,
        EMG,
        Alpha,
        Beta,
        ECGRR
    }
   
}
