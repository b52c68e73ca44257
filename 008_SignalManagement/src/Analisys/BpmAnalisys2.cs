/*
 * Detects beats in a streamed signal and raises NewBpmEvent for each accepted interval. Config
 * takes the cutoffs, rate range and amplitude limits from the caller, uses the preset only to size
 * the windows, and then calls Reset. The constructor sets neither buffers nor filters, so Config
 * must run before AddData. AddData scales each chunk and slides raw and filtered copies into two
 * aligned buffers. Analisys then tests the new positions through AnalisysAtPos, and
 * SearchRPeakNonFiltered moves each accepted peak to the raw maximum.
 */
using GardeVex.Mathematics.Filters;
using System;

namespace SignalManagement.Analisys
{
    public class BpmAnalisys2
    {
        public enum AnalysisPreset
        {
            ECG,
            ECG_RAT,
            PPG,
            RESP
        }

        protected double _bpmMin = 30, _bpmMax = 300, _amplMin = 500.0 * 0.000001, _amplMax = 2500.0 * 0.000001, _hp_freq = 0.5, _lp_freq = 42,
               _sampleRate = 0, _scale = 0;
        protected bool _invert = false;
        protected double[] _samplesBuffer;
        protected int _samplesBufCount;
        protected double[] _filterBuffer;
        protected IFilter _hpFilter, _lpFilter, _50hzFilter;

        /// <summary>
        /// These hold the window lengths in samples before and after a candidate, the rise and fall
        /// it must show, and the dead time after a peak; Config sets all of them.
        /// </summary>
        protected int _frontSamples;
        protected double _frontAmpl;
        protected int _rearSamples;
        protected double _rearAmpl;
        /// <summary>
        /// _SamplesCounter gives absolute sample numbers since Reset; a _LastPeakCounter of 0 means
        /// no peak has been seen yet.
        /// </summary>
        protected int _skipSamples, _skipSamplesCounter, _SamplesCounter, _LastPeakCounter;

        public event Action<BpmEvent> NewBpmEvent;
        protected virtual void OnNewBpmEvent(BpmEvent eventData)
        {
            NewBpmEvent?.Invoke(eventData);
        }

        public BpmAnalisys2(double sampleRate, double scale = 0, bool invert = true)
        {
            _sampleRate = sampleRate;
            _scale = scale;
            _invert = invert;
        }

        public void Config(double hp_freq, double lp_freq, double bpmMin, double bpmMax,
             double amplMin, double amplMax, BpmAnalisys2.AnalysisPreset preset)
        {
            _hp_freq = hp_freq;
            _lp_freq = lp_freq;
            _bpmMin = bpmMin;
            _bpmMax = bpmMax;
            // The amplitudes are divided by 1000 before use; the frequencies and rates are stored
            // as given.
            _amplMin = amplMin / 1000;
            _amplMax = amplMax / 1000;

            // A preset outside the four cases leaves the window fields at their earlier values,
            // which are zero on a fresh instance.
            switch (preset)
            {
                case AnalysisPreset.ECG_RAT:
                    // The value is rounded to the nearest sample. The rear is 1.25 times the
                    // front, and the skip is half the shortest allowed interval (600 bpm at 1000
                    // Hz gives 50).
                    _frontSamples = (int)(_sampleRate * AnalysisCommonSettings._ECGFrontTimeMs * 0.001 + 0.5);
                    _frontAmpl = _amplMin / Math.Sqrt(2);
                    _rearSamples = (int)(_sampleRate * 1.25 * AnalysisCommonSettings._ECGFrontTimeMs * 0.001 + 0.5);
                    _rearAmpl = _amplMin / Math.Sqrt(2);
                    _skipSamples = (int)(60.0 * _sampleRate / _bpmMax * 0.5);
                    break;

                case AnalysisPreset.ECG:
                    // At 500 Hz these are 10, 12 and 75 samples.
                    _frontSamples = (int)(_sampleRate * 0.02);
                    _frontAmpl = _amplMin / Math.Sqrt(2);
                    _rearSamples = (int)(_sampleRate * 0.025);
                    _rearAmpl = _amplMin / Math.Sqrt(2);
                    _skipSamples = (int)(_sampleRate * 0.15);                   
                    break;

                case AnalysisPreset.RESP:
                    _frontSamples = (int)(_sampleRate * 0.5);
                    _frontAmpl = _amplMin / Math.Sqrt(2);
                    _rearSamples = (int)(_sampleRate * 0.5);
                    // Here the rear threshold is half of _amplMin, lower than the front threshold.
                    _rearAmpl = _amplMin / 2;
                    _skipSamples = (int)(_sampleRate * 0.75);                    
                    break;

                case AnalysisPreset.PPG:
                    _frontSamples = (int)(_sampleRate * 0.3);
                    _frontAmpl = _amplMin / Math.Sqrt(2);
                    _rearSamples = (int)(_sampleRate * 0.3);
                    _rearAmpl = _amplMin / 2;
                    _skipSamples = (int)(_sampleRate * 0.25);                    
                    break;
            }
            Reset();
        }


        public void Reset()
        {
            // Sized for two periods at _bpmMin, e.g. 500 Hz and 30 bpm give 2001 samples. The new
            // filters start without any earlier state.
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

        protected virtual int SearchRPeakNonFiltered(int AtPos, int SampleNumber) //ищем правильный пик слева от предполагаемого
        {
            int dSampleNumber = SampleNumber;
            // Looks at the 60 ms of raw samples ending just before AtPos, from newest to oldest,
            // never reaching index 0.
            int NewLen = (int)(_sampleRate * 0.06);
            double[] ar = new double[NewLen];
            Array.Copy(_samplesBuffer, AtPos - NewLen, ar, 0, ar.Length);
            double dMax = 0;
            int iMaxPos = 0;
            for (int i = ar.Length - 1; i > 0; i--)
            {
                double val = ar[i];
                // The maximum starts at 0 and the comparison is strict, so the newest of equal
                // peaks is kept and non-positive values are ignored. With no positive value,
                // SampleNumber is returned. E.g. NewLen 30 and a maximum at index 25 give
                // SampleNumber - 5.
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
            // AtPos becomes index _frontSamples of this window of filtered samples.
            double[] dar = new double[_frontSamples + 1 + _rearSamples];
            Array.Copy(_filterBuffer, AtPos - _frontSamples, dar, 0, dar.Length);

            if (GardeVex.Math.IndexOfMax(dar) == _frontSamples)
            {
                // Each sum reduces to a difference: fdiff = center - first, and rdiff = center -
                // last.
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
                    // The first accepted peak after Reset just becomes the reference. After that,
                    // intervals from 60/_bpmMax to 60/_bpmMin seconds raise an event (400 samples
                    // at 500 Hz is 0.8 s, or 75 bpm). Other intervals still replace the reference
                    // and restart the skip.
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
                // Positions count back from the buffer end, offset by _rearSamples, because each
                // candidate needs that many newer samples after it. Sample numbers are offset the
                // same way. The _skipSamples positions after an accepted peak are not checked, so a
                // secondary wave close behind it is not taken as a beat.
                if (_skipSamplesCounter > 0)
                {
                    _skipSamplesCounter--;
                    continue;
                }
                // With a 2001-sample buffer, 12 rear samples and a 10-sample chunk, this tests
                // positions 1979 to 1988 and sample numbers _SamplesCounter-22 to
                // _SamplesCounter-13.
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

            // The scale factor is _scale if nonzero, otherwise 1, with its sign flipped under
            // _invert; the defaults yield -1.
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

            // The oldest samples move out and the chunk is appended, leaving the newest sample at
            // the end.
            if (nValue.Length < _samplesBuffer.Length)
            {
                System.Array.Copy(_samplesBuffer, nValue.Length, _samplesBuffer, 0, _samplesBuffer.Length - nValue.Length);
                System.Array.Copy(nValue, 0, _samplesBuffer, _samplesBuffer.Length - nValue.Length, nValue.Length);
            }
            else
            {
                System.Array.Copy(nValue, 0, _samplesBuffer, 0, _samplesBuffer.Length);
            }
            // Filtering changes only the local copy, which AddData returns.
            _hpFilter.Process(ref nValue);
            _lpFilter.Process(ref nValue);
            _50hzFilter.Process(ref nValue);

            // The filtered buffer shifts by the same amount, so its indexes stay aligned with the
            // raw buffer.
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
            // Analysis starts once the filled part exceeds the chunk plus one window, so every
            // tested window lies in filled data.
            if (_samplesBufCount > (nValue.Length + _frontSamples + 1 + _rearSamples))
            {
                this.Analisys(nValue.Length);
            }
            return nValue;
        }

    }
}
