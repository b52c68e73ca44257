namespace edfLib
{
    /// <summary>
    /// Содержит данные сигнала и его название
    /// </summary>
    public class SignalData
    {
        private readonly string _label; //название
        /// <summary>
        /// The rate is a double, so it can be fractional when the record duration is not 1 s.
        /// </summary>
        private readonly double _sampleRating; //отсчет с АЦП - сэмплов в секунду

        /// <summary>
        /// Данные сигнала (должны быть обработаны во всех смыслах этого слова)
        /// </summary>
        public double[] Data;
        
        /// <summary>
        /// Название
        /// </summary>
        public string Label { get { return _label; } }
        
        /// <summary>
        /// Частота сэмплирования сигнала
        /// </summary>
        public double SampleRating
        {
            get
            {
                return _sampleRating;
            }
        }
        
        public SignalData(string label, double[] values, double sampleRating)
        {
            this._label = label;
            this._sampleRating = sampleRating;
            // The caller's array is kept as is, and AsyncReadData writes into it in place.
            Data = values;
        }
    }
}
