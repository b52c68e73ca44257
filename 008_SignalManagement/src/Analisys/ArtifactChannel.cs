/*
 * Checks a block of samples for eye-movement (EOG) and muscle (EMG) artifacts. Each instance
 * builds two filter chains once, from the static cutoffs, so changing those statics later affects
 * only channels constructed afterwards. Validate runs a copy of the block through each chain and
 * compares the largest absolute filtered sample with that band's threshold. It then combines the
 * two results into an ArtifactStatus and one pass/fail flag. The same filter objects are reused on
 * every call.
 */
using GardeVex.Mathematics.Filters;

namespace SignalManagement.Analisys
{
    public enum ArtifactStatus
    {
        None,
        EOG,
        EMG,
        EOGandEMG,
    } 
        
    public class ArtifactChannel
    {

        /// <summary>
        /// Cutoffs are in hertz and thresholds in microvolts. Validate multiplies the thresholds by
        /// 1e-6, so 100 µV becomes 1e-4 in the units of the data.
        /// </summary>
        public static double
           EOGLowPass = 10, //Гц
           EOGHighPass = 0.5, //Гц
           EMGHighPass = 10,//Гц
           EMGLowPass = 40,//Гц
                 EMGBandStop = 50, //Гц
                      EOGBandStop = 50,//Гц
            EOGThresholdMcV = 100d, //мкВ                                       
            EMGThresholdMcV = 50d, //мкВ    
            DataScale;
        private Filter EOGLpf, EOGHpf, EOGBsf, EMGLpf, EMGHpf, EMGBsf;
        private double[] Data;        

        public ArtifactChannel(double samplingRate)
        {
            EOGLpf = new ButterworthFilter(FilterTypeEnum.LPF, 10, samplingRate, EOGLowPass);
            EOGHpf = new MovingAverageFilter(FilterTypeEnum.HPF, samplingRate, EOGHighPass);
            EOGBsf = new NotchFilter(FilterTypeEnum.BSF, samplingRate, EOGBandStop, 10);

            EMGLpf = new ButterworthFilter(FilterTypeEnum.LPF, 10, samplingRate, EMGLowPass);
            EMGHpf = new MovingAverageFilter(FilterTypeEnum.HPF, samplingRate, EMGHighPass);
            EMGBsf = new NotchFilter(FilterTypeEnum.BSF, samplingRate, EMGBandStop, 10);
        }
               
        public bool Validate(double[] data, out ArtifactStatus status)
        {
            bool isEogValid = FilterValidate(data, ref EOGLpf, ref EOGHpf, ref EOGBsf, EOGThresholdMcV * 1e-6);
            bool isEmgValid = FilterValidate(data, ref EMGLpf, ref EMGHpf, ref EMGBsf, EMGThresholdMcV * 1e-6);

            status = ArtifactStatus.None;
            // The case where both bands fail is tested first, so it is not reported as a single
            // band.
            if (!isEmgValid && !isEogValid)
            {
                status = ArtifactStatus.EOGandEMG;
            }
            else if (!isEmgValid)
            {
                status = ArtifactStatus.EMG;
            }
            else if (!isEogValid)
            {
                status = ArtifactStatus.EOG;
            }

            return isEogValid && isEmgValid;
        }

        /// <summary>
        /// Each band filters its own copy, so neither the caller's array nor the other band's input
        /// is changed. The chains run in order: low-pass, high-pass, then notch.
        /// </summary>
        private bool FilterValidate(double[] data, ref Filter lpf, ref Filter hpf, ref Filter bsf, double threshold)
        {
            data = (double[])data.Clone();
            lpf.Process(ref data); //Перемножаем входные значения на коэффициентов ИХ фильтра 
            hpf.Process(ref data);
            bsf.Process(ref data);
            int iMin = -1, iMax = -1;
            GardeVex.Math.IndexesOfMinMax(data, out iMin, out iMax);
            double min = GardeVex.Math.Abs(data[iMin]);
            double max = GardeVex.Math.Abs(data[iMax]);
            // Only a value strictly greater than the threshold fails. With the EOG threshold of
            // 1e-4, a block whose extremes are -1.2e-4 and 0.8e-4 gives 1.2e-4 and is rejected,
            // while a peak of exactly 1e-4 passes.
            if (GardeVex.Math.Max(min, max) > threshold)
            {
                return false;
            }
            else
            {
                return true;
            }
            
        }
    }
}
