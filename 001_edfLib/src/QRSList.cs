using System;
using System.Collections.Generic;
using System.Linq;

namespace edfLib
{
    /// <summary>
    /// Класс-контейнер QRS комплексов - подкласс класса List
    /// </summary>
    public class QRSList : List<QRSPeakInfo>
    {
        /// <summary>
        /// At 500 Hz these give 75 samples before and 375 after the R peak, for a 450-sample
        /// window.
        /// </summary>
        private const double BeforeRPeakSecondsForAveraging = 0.15; 
        private const double AfterRPeakSecondsForAveraging = 0.75;
        /// <summary>
        /// The band-pass filters and the zero-crossing smoothers mark a complex some 0.1 s after its R
        /// wave, so the R peak is searched from this long before the complex's start.
        /// </summary>
        private const double RPeakSearchSecondsBeforeComplex = 0.15;

        /// <summary>
        /// Временное отставание R-пика от начала комплекса - используется при усреднении
        /// </summary>
        private int _beforeRPeakSamples; 

        /// <summary>
        /// Опережение R-пика от начала комплекса - используется при усреднении
        /// </summary>
        private int _afterRPeakSamples;

        private List<QRSPeakInfo> _qrs;
        private readonly double _sampleFrequency;
        public QRSList(double sampleFrequency)
        {
            // _qrs is this list. Its static type is List<QRSPeakInfo>, so _qrs.Add calls the base
            // Add and not the hiding one below.
            _qrs = this;
            _sampleFrequency = sampleFrequency;
            _beforeRPeakSamples = (int)(BeforeRPeakSecondsForAveraging * _sampleFrequency);
            _afterRPeakSamples = (int)(AfterRPeakSecondsForAveraging * _sampleFrequency);
        }

        /// <summary>
        /// Метод, добавлющий значения в список qrs-комплексов
        /// </summary>
        /// <param name="element"></param>
        public void Add(QRSPeakInfo element)
        {
            _qrs.Add(element);
        }

        /// <summary>
        /// Метод, заполняющий список qrs-комплексов информацией. 
        /// Вариация.
        /// </summary>
        /// <param name="startSample">Начало QRS-комплекса (наше ВРЕМЯ)</param>
        /// <param name="lengthSamples">Длина QRS-комплекса (наше ВРЕМЯ)</param>
        public void Add(double startSample, double lengthSamples)
        {
            // Sample positions become seconds. For example, start 1000 at 500 Hz gives 2.0 s.
            _qrs.Add(new QRSPeakInfo(startSample / _sampleFrequency, lengthSamples / _sampleFrequency));
        }

        /// <summary>
        /// Метод, проводящий процедуру анализа полученных данных - дополнительное отделение QRS-комплексов
        /// </summary>
        public void Analyze()
        {
            // The gap before each complex runs from the previous complex's end. A complex whose
            // gap is under 3/4 of the mean gap is treated as a pair with its predecessor, and one
            // of the two is marked bad. For example, gaps 0.8, 0.8 and 0.2 give a mean of 0.6 and
            // a limit of 0.45, so the 0.2 gap is flagged. The last TimeAfter stays 0.
            if (_qrs.Count <= 1)
                return;
            double mean = 0;
            _qrs[0].TimeBefore = 0;
            for (int i = 1; i < _qrs.Count; i++)
            {
                _qrs[i - 1].TimeAfter = _qrs[i].TimeBefore = _qrs[i].StartTime - _qrs[i - 1].EndTime;
                mean += _qrs[i].TimeBefore;
            }
            mean /= _qrs.Count - 1;
            for (int i = 1; i < _qrs.Count; i++)
            {
                if (_qrs[i].TimeBefore < (3 * mean) / 4)
                {
                    if (Math.Abs(_qrs[i].EndTime + _qrs[i].TimeAfter - _qrs[i - 1].EndTime - _qrs[i - 1].TimeBefore) >
                        Math.Abs(_qrs[i].StartTime - _qrs[i - 1].StartTime + _qrs[i - 1].TimeBefore - _qrs[i].TimeAfter))
                    {
                        _qrs[i - 1].IsGood = false;
                    }
                    else
                        _qrs[i].IsGood = false;
                }
            }
        }
        /// <summary>
        /// Метод, позволяющий найти R-пик в QRS-комплексе
        /// </summary>
        /// <param name="signalData">Данные сигнала</param>
        public void SearchRPeaks(double[] signalData)
        {
            for (int i = 0; i < _qrs.Count; i++)
            {
                // The search window opens 0.15 s before the complex, not earlier than sample 0,
                // and stops before its end sample.
                int startSample = Math.Max(0, (int)((_qrs[i].StartTime - RPeakSearchSecondsBeforeComplex) * _sampleFrequency));
                int endSample = (int)(_qrs[i].EndTime * _sampleFrequency);
                double max = signalData[startSample];
                double maxTime = startSample / _sampleFrequency;
                for (int j = startSample; j < endSample; j++)
                {
                    if (signalData[j] > max)
                    {
                        max = signalData[j];
                        maxTime = j / _sampleFrequency;
                    }
                }
                _qrs[i].RPeak = new QRSPeakInfo.Peak(maxTime, max);
                if (maxTime < 0)
                {
                    _qrs[i].IsGood = false;
                }
            }
        }
        /// <summary>
        /// Метод, генерирующий дополнительный сигнал выделения QRS
        /// </summary>
        /// <returns>Сигнал с выделенными единицами для хороших комплексов </returns>
        public double[] CreateLine()
        {
            if (_qrs.Count == 0)
                return new double[1];
            // The line ends at the last complex's end, so it is shorter than the signal. This
            // relies on complexes being added in time order.
            double[] refinedQRSLine = new double[(int)(_qrs[_qrs.Count - 1].EndTime * _sampleFrequency)];
            for (int i = 0; i < _qrs.Count; i++)
            {
                if (_qrs[i].IsGood)
                {
                    for (int s = (int)(_qrs[i].StartTime * _sampleFrequency); s < (int)(_qrs[i].EndTime  * _sampleFrequency); s++)
                    {
                        refinedQRSLine[s] = 1;
                    }
                }
            }

            return refinedQRSLine;
        }
        /// <summary>
        /// Метод, создающий дополнительный сигнал выделения R-пиков
        /// </summary>
        /// <returns></returns>
        public double[] CreateRLine()
        {
            if (_qrs.Count == 0)
                return new double[1];
            double[] rLine = new double[(int)(_qrs[_qrs.Count - 1].EndTime * _sampleFrequency)];
            for (int i = 0; i < _qrs.Count; i++)
            {
                if (_qrs[i].IsGood)
                {
                    rLine[(int)(_qrs[i].RPeak.Time * _sampleFrequency)] = _qrs[i].RPeak.Amplitude;
                }
            }
            return rLine;
        }
        /// <summary>
        /// Метод для построения аритмограммы.
        /// </summary>
        /// <returns>Массив значений в секундах для аритмограммы.</returns>
        public double[] ReturnRRIntervals()
        {
            // arr[0] stays 0. Bad complexes are included, and RPeak must be set by SearchRPeaks
            // first.
            double[] arr = new double[_qrs.Count];
            for (int i = 1; i < _qrs.Count; i++)
            {
                arr[i] = (_qrs[i].RPeak.Time - _qrs[i - 1].RPeak.Time);
            }
            return arr;
        }

        /// <summary>
        /// Метод, позволяющий усреднить n комплексов вокруг R-пика
        /// </summary>
        /// <param name="signal">сигнал с данными</param>
        /// <param name="numOfEpoch">количество комплексов вокруг R-пика</param>
        /// <returns>усредненный QRS</returns>
        public double[] AverageAndAccumulate(double[] signal, int numOfEpoch)
        {
            int count = _qrs.Count;
            // A numOfEpoch outside 1 to Count - 1 means all complexes. With none usable, 0 / 0
            // makes every entry NaN.
            if (numOfEpoch < _qrs.Count && numOfEpoch > 0)
                count = numOfEpoch;
            double[] avgArray = new double[_beforeRPeakSamples + _afterRPeakSamples];
            int counter = 0;
            int numGoodOnes = 0;
            for (int i = 0; i < count; i++)
            {
                if (_qrs[i].IsGood)
                {
                    int tmp = (int)Math.Round(_qrs[i].RPeak.Time * _sampleFrequency);
                    // The whole window must fit inside the signal, starting at or after 0 and
                    // ending strictly before its end.
                    if ((tmp - _beforeRPeakSamples >= 0) && (tmp + avgArray.Length < signal.Length))
                    {
                        tmp -= _beforeRPeakSamples;
                        for (int j = tmp; j < tmp + avgArray.Length; j++)
                        {
                            avgArray[counter] += signal[j];
                            counter++;
                        }
                        numGoodOnes++;
                    }
                }
                counter = 0;
            }
            for (int i = 0; i < avgArray.Length; i++)
            {
                avgArray[i] /= numGoodOnes;
            }
            return avgArray;
        }
        /// <summary>
        /// Метод, возвращающий QRS
        /// </summary>
        /// <param name="signal">массив значений сигнала для выделения участка</param>
        /// <param name="peakIndex">индекс комплекса</param>
        /// <returns>Выделенный участок сигнала</returns>
        public double[] ReturnQRSToDoubleArray(double[] signal, int peakIndex)
        {
            // An index out of range gives a one-element array holding 0.
            if (peakIndex >= _qrs.Count || peakIndex < 0)
                return new double[1];
            double[] QRS = new double [_beforeRPeakSamples + _afterRPeakSamples];
            int i =0;
            // A negative start fills with zeros first. For example, -10 zeroes the first 10
            // entries.
            int sampleIndex = (int)((_qrs[peakIndex].RPeak.Time - BeforeRPeakSecondsForAveraging) * _sampleFrequency);
            if (sampleIndex < 0)
            {
                for (; i < -sampleIndex; i++)
                {
                    QRS[i] = 0;
                }
                sampleIndex = 0;
            }
            // Past the signal's end the window is filled with zeros, as before its start.
            for (int j = i; j < QRS.Length; j++)
            {
                QRS[j] = sampleIndex < signal.Length ? signal[sampleIndex] : 0;
                sampleIndex++;
            }
            return QRS;
        }
    }
}
