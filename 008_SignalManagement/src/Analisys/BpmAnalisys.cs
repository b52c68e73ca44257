/*
 * Detects beats in a streamed signal and raises NewBpmEvent with the rate, interval and sample
 * number. Each ConfigFor method sets the filter cutoffs, rate range, amplitude thresholds and
 * window sizes for one signal kind, then calls Reset, which rebuilds the buffers and filters; the
 * constructor applies the ECG settings. AddData scales each chunk, keeps raw and filtered copies
 * in two aligned sliding buffers, and passes the new positions to Analisys, which tests each one
 * through AnalisysAtPos. SearchRPeakNonFiltered moves a filtered peak that passes to the raw
 * maximum before its interval is measured.
 */
using GardeVex.Mathematics.Filters;

using System;

namespace SignalManagement.Analisys
{

    public struct BpmEvent
    {
        public double Bpm, RR;
        public int SampleNumber;
    }

    public class BpmAnalisys
    {
        protected double _bpmMin = 30, _bpmMax = 300, _amplMin = 500.0 * 0.000001, _amplMax = 2500.0 * 0.000001, _hp_freq = 0.5, _lp_freq = 42,
            _sampleRate = 0, _scale = 0;
        protected bool _invert = false;
        protected double[] _samplesBuffer;
        protected int _samplesBufCount;
        protected double[] _filterBuffer;
        protected IFilter _hpFilter, _lpFilter, _50hzFilter;

        /// <summary>
        /// These hold the number of samples before and after a candidate, the minimum rise and fall
        /// required across them, and the dead time after an accepted peak.
        /// </summary>
        protected int _frontSamples;
        protected double _frontAmpl;
        protected int _rearSamples;
        protected double _rearAmpl;
        /// <summary>
        /// _SamplesCounter numbers the samples since Reset; _LastPeakCounter holds the number of
        /// the previous peak, with 0 meaning none yet.
        /// </summary>
        protected int _skipSamples, _skipSamplesCounter, _SamplesCounter, _LastPeakCounter;

        public event Action<BpmEvent> NewBpmEvent;
        protected virtual void OnNewBpmEvent(BpmEvent eventData)
        {
            NewBpmEvent?.Invoke(eventData);
        }

        public BpmAnalisys(double sampleRate, double scale = 0, bool invert = true)
        {           
            _sampleRate = sampleRate;
            _scale = scale;
            _invert = invert;

            ConfigForEcg();
        }

        public void ConfigForEcgRats()
        {
            _hp_freq = AnalysisCommonSettings._ECGRatsHighPass;
            _lp_freq = AnalysisCommonSettings._ECGRatsLowPass;
            _bpmMin = AnalysisCommonSettings._ECGRatsBpmMin;
            _bpmMax = AnalysisCommonSettings._ECGRatsBpmMax;
            _amplMin = AnalysisCommonSettings._ECGRatsAmplitudeMin / 1000;
            _amplMax = AnalysisCommonSettings._ECGRatsAmplitudeMax / 1000;
            // The +0.5 rounds to the nearest sample. The skip is half the shortest allowed
            // interval, e.g. 1000 Hz with a 600 bpm maximum gives 50 samples.
            _frontSamples = (int)(_sampleRate * AnalysisCommonSettings._ECGFrontTimeMs * 0.001 + 0.5);
            _frontAmpl = _amplMin / Math.Sqrt(2);
            _rearSamples = (int)(_sampleRate * 1.25 * AnalysisCommonSettings._ECGFrontTimeMs * 0.001 + 0.5);
            _rearAmpl = _amplMin / Math.Sqrt(2);
            _skipSamples = (int)(60.0 * _sampleRate / _bpmMax * 0.5);
            Reset();
        }

        public void ConfigForEcg()
        {
            _hp_freq = AnalysisCommonSettings._ECGHighPass;
            _lp_freq = AnalysisCommonSettings._ECGLowPass;
            _bpmMin = AnalysisCommonSettings._ECGBpmMin;
            _bpmMax = AnalysisCommonSettings._ECGBpmMax;
            _amplMin = AnalysisCommonSettings._ECGAmplitudeMin / 1000;
            _amplMax = AnalysisCommonSettings._ECGAmplitudeMax / 1000;
            // At 500 Hz this gives 10 front samples, 12 rear samples (12.5 truncated) and 75
            // skipped samples.
            _frontSamples = (int)(_sampleRate * 0.02);
            _frontAmpl = _amplMin / Math.Sqrt(2);
            _rearSamples = (int)(_sampleRate * 0.025);
            _rearAmpl = _amplMin / Math.Sqrt(2);
            _skipSamples = (int)(_sampleRate * 0.15);
            Reset();
        }

        public void ConfigForResp()
        {
            _hp_freq = AnalysisCommonSettings._RespHighPass;
            _lp_freq = AnalysisCommonSettings._RespLowPass;
            _bpmMin = AnalysisCommonSettings._RespBpmMin;
            _bpmMax = AnalysisCommonSettings._RespBpmMax;
            _amplMin = AnalysisCommonSettings._RespAmplitudeMin / 1000;
            _amplMax = AnalysisCommonSettings._RespAmplitudeMax / 1000;
            _frontSamples = (int)(_sampleRate * 0.5);
            _frontAmpl = _amplMin / Math.Sqrt(2);
            _rearSamples = (int)(_sampleRate * 0.5);
            // Here the rear threshold is _amplMin/2, below the front threshold of _amplMin/√2.
            _rearAmpl = _amplMin / 2;
            _skipSamples = (int)(_sampleRate * 0.75);
            Reset();
        }

        public void ConfigForPPG()
        {
            _hp_freq = AnalysisCommonSettings._PPGHighPass;
            _lp_freq = AnalysisCommonSettings._PPGLowPass;
            _bpmMin = AnalysisCommonSettings._PPGBpmMin;
            _bpmMax = AnalysisCommonSettings._PPGBpmMax;
            _amplMin = AnalysisCommonSettings._PPGAmplitudeMin / 1000;
            _amplMax = AnalysisCommonSettings._PPGAmplitudeMax / 1000;
            _frontSamples = (int)(_sampleRate * 0.3);
            _frontAmpl = _amplMin / Math.Sqrt(2);
            _rearSamples = (int)(_sampleRate * 0.3);
            _rearAmpl = _amplMin / 2;
            _skipSamples = (int)(_sampleRate * 0.25);
            Reset();
        }

        public void Reset()
        {
            // The buffers hold two periods of the slowest allowed rate: 500 Hz with a 30 bpm
            // minimum gives 500*120/30+1 = 2001 samples. The new filters drop any earlier state.
            int nBufLen = (int)((_sampleRate * 60 * 2 / _bpmMin) + 1);
            _samplesBuffer = new double[nBufLen];
            _filterBuffer = new double[nBufLen];
            _samplesBufCount = 0;

            _hpFilter = new MovingAverageFilter(FilterTypeEnum.HPF, _sampleRate, _hp_freq);
            _lpFilter = new ButterworthFilter(FilterTypeEnum.LPF, 8, _sampleRate, _lp_freq);
            _50hzFilter = new NotchFilter(FilterTypeEnum.BSF, _sampleRate, 50, 3);
            _skipSamplesCounter = 0;
            _SamplesCounter = 0;
            _LastPeakCounter = 0;
        }

        //ищем правильный пик слева от предполагаемого
        protected virtual int SearchRPeakNonFiltered(int AtPos, int SampleNumber)
        {
            int dSampleNumber = SampleNumber;
            // Takes the 60 ms of raw samples just before AtPos and scans them newest first; index
            // 0 is never examined.
            int NewLen = (int)(_sampleRate * 0.06);
            double[] ar = new double[NewLen];
            Array.Copy(_samplesBuffer, AtPos - NewLen, ar, 0, ar.Length);
            double dMax = 0;
            int iMaxPos = 0;
            for (int i = ar.Length - 1; i > 0; i--)
            {
                double val = ar[i];
                // A value counts only if it is above zero and above the current maximum. So the
                // newest of equal maxima wins, and SampleNumber stays unchanged when no value is
                // positive. At 500 Hz NewLen is 30, and a maximum at index 25 gives SampleNumber -
                // 5.
                if (val > dMax)
                {
                    dMax = val;
                    iMaxPos = i;
                    dSampleNumber = SampleNumber - (ar.Length - iMaxPos);
                }
            }
            return dSampleNumber;
        }

        //анализируем для текущего положения
        protected virtual void AnalisysAtPos(int AtPos, int SampleNumber)
        {
            // AtPos lands at index _frontSamples, with _frontSamples older and _rearSamples newer
            // filtered samples around it.
            double[] dar = new double[_frontSamples + 1 + _rearSamples];
            Array.Copy(_filterBuffer, AtPos - _frontSamples, dar, 0, dar.Length);

            if (GardeVex.Math.IndexOfMax(dar) == _frontSamples)
            {
                // Both sums telescope: fdiff is the center value minus the first, and rdiff is the
                // center minus the last. They measure the rise into the peak and the fall out of
                // it.
                double fdiff = 0;
                int i;
                for (i = 0; i < _frontSamples; i++)
                {
                    fdiff += dar[i + 1] - dar[i];
                }

                double rdiff = 0;
                for (i = _frontSamples + 1; i < dar.Length; i++)
                {
                    rdiff += dar[i - 1] - dar[i];
                }

                if (fdiff >= _frontAmpl && rdiff >= _rearAmpl)
                {
                    int pkSampleNum = SearchRPeakNonFiltered(AtPos, SampleNumber);
                    // The first peak after Reset only sets the reference. A later peak emits an
                    // event when its interval lies between 60/_bpmMax and 60/_bpmMin seconds, e.g.
                    // 400 samples at 500 Hz give 0.8 s and 75 bpm. An out-of-range interval still
                    // moves the reference and starts the skip.
                    if (_LastPeakCounter != 0)
                    {
                        double rr = (pkSampleNum - _LastPeakCounter) / _sampleRate;
                        if (rr >= 60 / _bpmMax && rr <= 60 / _bpmMin)
                        {
                            double bpm = 60 / rr;
                            BpmEvent d = new BpmEvent();
                            d.Bpm = bpm;
                            d.RR = rr;
                            d.SampleNumber = pkSampleNum;
                            OnNewBpmEvent(d);

                        }
                    }
                    _LastPeakCounter = pkSampleNum;
                    _skipSamplesCounter = _skipSamples;
                }
            }
        }

        //анализируем для всех последних позиций, входит дополнительный выход за границу для устранения запаздований в начале и конце
        protected virtual void Analisys(int addedCount)
        {
            for (int i = 0; i < addedCount; i++)
            {
                // Each candidate is checked _rearSamples behind the newest sample, so the full
                // rear window exists. The _skipSamples positions after an accepted peak are not
                // checked, so a secondary wave close behind it is not taken as a beat.
                if (_skipSamplesCounter > 0)
                {
                    _skipSamplesCounter--;
                    continue;
                }
                // E.g. with a 2001-sample buffer, 12 rear samples and a 10-sample chunk, positions
                // 1979 to 1988 are tested.
                AnalisysAtPos(_samplesBuffer.Length - _rearSamples - addedCount + i, _SamplesCounter - _rearSamples - addedCount + i);
            }
        }

        public double[] AddData(ref double[] data)
        {
            if (data == null)
            {
                return null;
            }
            if (data.Length == 0)
            {
                return null;
            }
            double[] nValue = new double[data.Length];
            data.CopyTo(nValue, 0);

            // The factor is _scale, or 1 when _scale is 0, and it is negated under _invert; the
            // default arguments give -1.
            if (_invert || _scale != 0)
            {
                double nScale = 1;
                if (_scale != 0)
                {
                    nScale = _scale;
                }
                if (_invert)
                {
                    nScale = -nScale;
                }

                for (int i = 0; i < nValue.Length; i++)
                {
                    nValue[i] = nScale * nValue[i];
                }
            }

            if (nValue.Length < _samplesBuffer.Length)
            {
                // Drops the oldest samples and appends the chunk, so the newest sample is the last
                // element.
                System.Array.Copy(_samplesBuffer, nValue.Length, _samplesBuffer, 0, _samplesBuffer.Length - nValue.Length);
                System.Array.Copy(nValue, 0, _samplesBuffer, _samplesBuffer.Length - nValue.Length, nValue.Length);
            }
            else
            {
                System.Array.Copy(nValue, 0, _samplesBuffer, 0, _samplesBuffer.Length);
            }
            // Filtering works on the copy in this order. The caller's array is left as it was, and
            // the filtered copy is what AddData returns.
            _hpFilter.Process(ref nValue);
            _lpFilter.Process(ref nValue);
            _50hzFilter.Process(ref nValue);

            // This buffer shifts by the same count as the raw buffer, so one index names the same
            // sample in both.
            if (nValue.Length < _filterBuffer.Length)
            {
                System.Array.Copy(_filterBuffer, nValue.Length, _filterBuffer, 0, _filterBuffer.Length - nValue.Length);
                System.Array.Copy(nValue, 0, _filterBuffer, _filterBuffer.Length - nValue.Length, nValue.Length);
            }
            else
            {
                System.Array.Copy(nValue, 0, _filterBuffer, 0, _filterBuffer.Length);
            }

            if (_samplesBufCount < _samplesBuffer.Length)
            {
                _samplesBufCount += Math.Min(nValue.Length, _samplesBuffer.Length - _samplesBufCount);
            }
            _SamplesCounter += nValue.Length;
            // Analysis waits until the filled part covers the chunk plus a full window, so the
            // oldest new position has its front window in filled data.
            if (_samplesBufCount > (nValue.Length + _frontSamples + 1 + _rearSamples))
            {
                this.Analisys(nValue.Length);
            }
            return nValue;
        }

    }
}
