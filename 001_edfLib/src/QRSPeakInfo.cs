/*
 * Describes one detected complex by its start time and duration in seconds, both fixed at
 * construction, with EndTime derived from them. QRSList fills TimeBefore and TimeAfter with the
 * gaps to the neighbouring complexes, sets RPeak, and clears IsGood for the complexes it rejects.
 */
namespace edfLib
{
    /// <summary>
    /// Структура, содержащая необходимую информацию о QRS комплексе
    /// </summary>
    public class QRSPeakInfo
    {
        private readonly double _startTime;
        private readonly double _duration;
        /// <summary>
        /// Информация о пике в определенном временном промежутке 
        /// </summary>
        public class Peak
        {
            public double Time { get; set; }
            public double Amplitude { get; set; }

            public Peak(double time, double amplitude)
            {
                Time = time;
                Amplitude = amplitude;
            }
        }

        public double StartTime { get { return _startTime; } }
        public double EndTime { get { return _startTime + _duration; } }
        public double Duration { get { return _duration; } }
        public bool IsGood { get; set; }
        public double TimeBefore { get; set; }
        public double TimeAfter { get; set;}
        public Peak RPeak { get; set; }

        public QRSPeakInfo(double startTime, double duration)
        {
            _startTime = startTime;
            _duration = duration;
            // Every complex counts as good until QRSList rejects it.
            IsGood = true;
        }
        
    }
}
