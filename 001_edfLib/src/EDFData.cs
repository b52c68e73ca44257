/*
 * Holds the signals decoded from an EDF file, rescaled to physical units, and builds QRS detection
 * traces from the first of them. ReadAllData must run first: it appends one SignalData per header
 * signal. DetectQRS then reads index 0 and appends eight derived traces. For long files,
 * UpdateCurrentBlock watches the displayed sample range and, once it leaves the buffered window of
 * 1500 records, moves _blockPointer and starts AsyncReadData on a new thread, which overwrites the
 * start of each file signal's Data array and raises BlockRead. _blockPointer,
 * _isAsyncReadInProgress and those arrays are shared by the caller's thread and the reader thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using GardeVex.Mathematics.Filters;

namespace edfLib
{
    /// <summary>
    /// Класс, содеражщий данные, считанные из EDF фала и методы их обработки
    /// </summary>
    public class EDFData
    {
        /// <summary>
        /// Заголовок статики
        /// </summary>
        public EDFStaticHeader EDFStaticHeader { get; set; }

        /// <summary>
        /// Заголовок динамики
        /// </summary>
        public EDFDynamicHeader EDFDynamicHeader { get; set; }
        /// <summary>
        /// Built once in the constructor for _samplingRate; DetectQRS runs _hpf and then _lpf over
        /// a copy of signal 0, so signal 0 is assumed to be sampled at that rate.
        /// </summary>
        private IFilter _lpf, _hpf, _nf;
        private int _count;
        /// <summary>
        /// Derived from signal 0 only, and the filters are designed for this rate.
        /// </summary>
        private int _samplingRate;
        /// <summary>
        /// Список значений сигналов со всеми обработками, если есть.
        /// данные.size < EDFStaticHeader.NumberOfDataRecords * EDFDynamicHeader.NumberOfSamplesInEachDataRecord.
        /// </summary>
        public List<SignalData> SignalDataValues { get; set; }

        /// <summary>
        /// Количество блоков первичного сигнала, выделяемых в память
        /// </summary>
        private const int NumberOfBlocksInBuffer = 1500;
        /// <summary>
        /// Указатель на начало выделенной памяти в файле
        /// </summary>
        private int _blockPointer;

        /// <summary>
        /// Соответствующая сигнальная кривая для данных
        /// </summary>
        private double[] _signal;
       

        /// <summary>
        /// Текущий указатель в считанном блоке памяти
        /// </summary>
        public int BlockPointer
        {
            // Index of a data record, not of a sample, where the buffered window begins;
            // UpdateCurrentBlock sets it and AsyncReadData turns it into a file offset.
            get { return _blockPointer; }
        }

        /// <summary>
        /// Текущий блок памяти
        /// </summary>
        public int CurrentBlock { get { return _currentBlock; } }
        /// <summary>
        /// Index of the 1500-record block holding the screen's first sample; it is updated together
        /// with _blockPointer, but _blockPointer need not sit on a block boundary.
        /// </summary>
        private int _currentBlock;
        
        /// <summary>
        /// Флаг, указывающий на то, работает ли другой поток чтения или нет
        /// </summary>
        private bool _isAsyncReadInProgress;
        /// <summary>
        /// Выполняется ли в отдельном потоке чтение первичных данных из файла
        /// </summary>
        public bool IsAsyncReadInProgress { get { return _isAsyncReadInProgress; } }
        /// <summary>
        /// Блок первичных данных считан в отдельном потоке
        /// </summary>
        public event EventHandler BlockRead = (a, b) => { };

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="edfStaticHeader">статический заголовок</param>
        /// <param name="edfDynamicHeader">динамический заголовок</param>
        public EDFData(EDFStaticHeader edfStaticHeader, EDFDynamicHeader edfDynamicHeader)
        {
            this.EDFStaticHeader = edfStaticHeader;
            this.EDFDynamicHeader = edfDynamicHeader;
            // Integer truncation: 256 samples in a 0.3-second record give 853.33, stored as 853.
            _samplingRate = (int)(this.EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0] / this.EDFStaticHeader.DurationOfDataRecords);
            SignalDataValues = new List<SignalData>(this.EDFStaticHeader.NumberOfSignals);
            // The high-pass and low-pass Butterworth filters are applied in that order in
            // DetectQRS, forming a band-pass chain for the detector.
            _hpf = new ButterworthFilter(FilterTypeEnum.HighPass, 8, _samplingRate, 14);
            _lpf = new ButterworthFilter(FilterTypeEnum.LowPass, 8, _samplingRate, 35);
            _nf = new NotchFilter(FilterTypeEnum.NotchBandPass, _samplingRate, 50, 3);
        }

        /// <summary>
        /// Метод детектирования QRS-комплекса
        /// </summary>
        /// <returns>список найденных QRS-комплексов</returns>
        public QRSList DetectQRS()
        {
            //размещаем в памяти 8доп сигналов: высокочастотный, низкочастотный, мощность, линейная комбинация, линия
            // выделения КРС, точки детектирования, хорошие комплексы, линия R пиков - итого 8 
            double sampleRating = SignalDataValues[0].SampleRating;
            // Copies signal 0 into a separate array, so the arrays handed to the filters by ref
            // are never the stored Data array; ReturnSignal and SearchRPeaks read _signal after
            // the filters have run.
            _signal = new double[SignalDataValues[0].Data.Length];
            for (int i = 0; i < _signal.Length; i++)
            {
                _signal[i] = SignalDataValues[0].Data[i];
            }

            double[] highPassedSignal = new double[_signal.Length];
            double[] lowPassedSignal = new double[_signal.Length];
            
            // The low-pass runs on the high-pass output, not on _signal, so lowPassedSignal is the
            // band-limited input to every detection step below.
            _hpf.Process(ref _signal, ref highPassedSignal, -1);
            _lpf.Process(ref highPassedSignal, ref lowPassedSignal, -1);
            

            // All detection arrays start at zero; the loop begins at i = 1 and never writes index
            // 0, which serves as the starting state for the recursive averages.
            double[] raw = new double[lowPassedSignal.Length];
            double[] powered = new double[lowPassedSignal.Length];
            double[] sequence = new double[lowPassedSignal.Length];
            int[] z = new int[lowPassedSignal.Length];
            double[] integral = new double[lowPassedSignal.Length];
            double[] zcGraph = new double[lowPassedSignal.Length];
            double[] thresholdedGraph = new double[lowPassedSignal.Length];
            QRSList qrspeaks = new QRSList(sampleRating);
            
            double startTime = 0;
            try
            {
                for (int i = 1; i < lowPassedSignal.Length; i++)
                {
                    // Sign-preserving square, so -3 becomes -9; samples whose filtered magnitude
                    // exceeds 300 are zeroed and add nothing to the integral.
                    powered[i] = Math.Sign(lowPassedSignal[i]) * (lowPassedSignal[i] * lowPassedSignal[i]);
                    if (Math.Abs(lowPassedSignal[i]) > 300)
                        powered[i] = 0;
                    // Exponential average of four times |powered| with weight 0.001: a previous
                    // value of 10 and |powered| of 500 give 0.999*10 + 0.001*2000 = 11.99.
                    integral[i] = 0.999 * integral[i - 1] + (1 - 0.999) * Math.Abs(powered[i]) * 4;
                    // Math.Pow(-1, i) is +1 on even samples and -1 on odd ones, so where |powered|
                    // stays under the integral the sequence changes sign every sample; where
                    // powered dominates, its sign holds and the crossings stop.
                    sequence[i] = powered[i] + Math.Pow(-1, i) * integral[i];

                    // Integer arithmetic: a flip between +1 and -1 gives |2|/2 = 1, while a step
                    // to or from a zero sign gives 1/2 = 0, so only full sign changes count.
                    z[i] = Math.Abs(Math.Sign(sequence[i]) - Math.Sign(sequence[i - 1])) / 2;
                    // Two cascaded exponential averages of the crossing indicator, with weights
                    // 0.05 and then 0.08; with a crossing every sample both tend to 1, and a run
                    // of steady sign pulls zcGraph down.
                    thresholdedGraph[i] = 0.95 * thresholdedGraph[i - 1] + (1 - 0.95) * z[i];
                    zcGraph[i] = 0.92 * zcGraph[i - 1] + (1 - 0.92) * thresholdedGraph[i];
                    // Samples where the smoothed crossing rate falls under 0.87 are flagged in raw
                    // with the constant 870; each run of flagged samples becomes a candidate
                    // complex below.
                    if (zcGraph[i] < 0.87)
                    {
                        raw[i] = 870;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is printed; the code below still uses whatever the arrays
                // hold, so a failure mid-loop leaves the later samples at zero.
                Console.WriteLine(e.StackTrace);
            }
            
            for (int i = 1; i < thresholdedGraph.Length; i++)
            {
                // This rescaling is for display only and comes after detection; the 0.87 threshold
                // shows as 435 on the zero-crossing trace.
                powered[i] /= 1000;
                sequence[i] /= 1000;
                thresholdedGraph[i] *= 500;
                zcGraph[i] *= 500;
                // Each run of flagged samples gives one complex: flags on samples 100 to 129 set
                // startTime to 100 and, at sample 130, add a complex of 30 samples, which
                // QRSList.Add turns into seconds. A run still flagged at the last sample is never
                // added.
                if ((raw[i] > 0) && (raw[i - 1] == 0))
                {
                    startTime = i;
                }
                if ((raw[i] == 0) && (raw[i - 1] > 0))
                {
                    qrspeaks.Add(startTime, i - startTime);
                }
            }
            // Order matters: Analyze sets IsGood from the gaps between complexes, SearchRPeaks
            // sets each RPeak from the unfiltered _signal, and both line builders read those
            // results.
            qrspeaks.Analyze();
            qrspeaks.SearchRPeaks(_signal);
            // Both lines end at the last complex's end sample, so they can be shorter than the
            // other traces; with no complexes they hold a single zero.
            double[] refinedQRSLine = qrspeaks.CreateLine();
            double[] rLine = qrspeaks.CreateRLine();
            for (int i = 0; i < refinedQRSLine.Length; i++)
            {
                // Lifts the 0/1 marks to 0/1000 so they are visible beside the signal.
                refinedQRSLine[i] *= 1000;
            }

            // Appended after the file signals, so the first derived trace sits at index
            // NumberOfSignals; each further call appends another eight.
            SignalDataValues.Add(new SignalData("High-pass", highPassedSignal, sampleRating));
            SignalDataValues.Add(new SignalData("Low-pass", lowPassedSignal, sampleRating));
            SignalDataValues.Add(new SignalData("Pow", powered, sampleRating));
            SignalDataValues.Add(new SignalData("Sequence", sequence, sampleRating));
            SignalDataValues.Add(new SignalData("Zero-crossing", zcGraph, sampleRating));
            SignalDataValues.Add(new SignalData("Events", raw, sampleRating));
            SignalDataValues.Add(new SignalData("GoodEvents", refinedQRSLine, sampleRating));
            SignalDataValues.Add(new SignalData("R-peaks", rLine, sampleRating));
            return qrspeaks;
        }
        /// <summary>
        /// Метод, возвращающий просто исходные данные ЭКГ
        /// </summary>
        /// <returns></returns>
        public double[] ReturnSignal()
        {
            // _signal is only assigned by DetectQRS, so calling this first throws
            // NullReferenceException; the caller gets a copy it may change freely.
            double[] returnArr = new double[_signal.Length];
            _signal.CopyTo(returnArr, 0);
            return returnArr;
        }

        /// <summary>
        /// Сглаживает весь сигнал.
        /// </summary>
        /// <param name="window">Количество узлов фильтра скользящего среднего.</param>

        private void Smooth(double[] input, double[] output, int n, int window)
        {
            // An even window is widened by one so it can be centred: 4 becomes 5, with halfWindow
            // 2.
            if ((window & 1) == 0) window++;

            int halfWindow = (window - 1) / 2;
            output[0] = input[0];
            int i;
            for (i = 1; i < n; i++)
            {
                double sum = 0;
                int start, end, num;

                // Near the start the window shrinks symmetrically to 2i + 1 samples so it never
                // reaches before index 0: i = 1 averages samples 0 to 2.
                if (i < halfWindow)
                {
                    start = 0;
                    end = 2 * i;
                    num = end + 1;
                }
                else if (i + halfWindow > n - 1)
                {
                    start = i - n + i + 1;
                    end = n - 1;
                    num = end - start + 1;
                }
                else
                {
                    // Interior samples average window values centred on i; n must not exceed the
                    // length of input or output.
                    start = i - halfWindow;
                    end = i + halfWindow;
                    num = window;
                }

                for (int j = start; j <= end; j++)
                {
                    sum += input[j];
                }

                output[i] = sum / num;
            }
        }

        private double[] HighPass(double[] input, double dt, double RC)
        {
            double[] outp = new double[input.Length];
            // First-order RC high-pass in difference form: with RC = dt, alpha is 0.5, and a step
            // from 0 to 1 at i = 1 gives 0.5, then 0.25, halving each sample.
            double alpha = RC / (RC + dt);
            outp[0] = input[0];

            for (int i = 1; i < input.Length; i++)
            {
                outp[i] = alpha * outp[i - 1] + alpha * (input[i] - input[i - 1]);
            }

            return outp;
        }

        private double[] LowPass(double[] input, double dt, double RC)
        {
            double[] outp = new double[input.Length];
            // First-order RC low-pass (exponential smoothing): with RC = dt, alpha is 0.5, and a
            // step from 0 to 1 gives 0.5, 0.75, 0.875.
            double alpha = dt / (RC + dt);
            outp[0] = input[0];

            for (int i = 1; i < input.Length; i++)
            {
                outp[i] = alpha * input[i] + (1 - alpha) * outp[i - 1];
            }

            return outp;
        }

        private double[] BandPass9Tap(double[] x, double[] b, double[] a)
        {
            // Any coefficient set that does not have exactly 9 taps returns the input array
            // itself, not a copy.
            if (b.Length != 9 || a.Length != 9)
                return x;
            double[] out1 = new double[x.Length];
            double sum1, sum2 = 0;
            for (int i = 0; i < 10; i++)
                out1[i] = 0;
            // Difference equation with feed-forward taps b and feedback taps a; a[0] is never
            // read, and outputs 0 to 8 stay zero because each output needs eight past inputs.
            for (int i = 9; i < x.Length; i++)
            {
                sum1 = b[0] * x[i];
                for (int j = 1; j < 9; j++)
                {
                    sum1 = sum1 + b[j] * x[i - j];
                    sum2 = sum2 + a[j] * out1[i - j];
                }
                out1[i] = sum1 - sum2;
                sum1 = sum2 = 0;
            }
            return out1;
        }

        private void Filter(double[] input, double[] output, int sizeIn)
        {
            // Windowed-sinc FIR of 100 taps at a fixed 1000 Hz rate: fc = (11 + 20) / 2000 =
            // 0.0155 of the sample rate, and w is a Blackman window.
            const int pnts = 100;
            double fs = 1000.0;
            double flow = 11;
            double fhigh = 20;
            double[] irbp = new double[pnts];
            double[] hlp = new double[pnts];
            double[] w = new double[pnts];
            double fc = (flow + fhigh) / (2 * fs);
            double sum;
            for (int i = 0; i < pnts; i++)
            {
                // At i = 0 the sin(x)/x form would divide by zero, so this tap is set directly.
                if (i == 0)
                    hlp[i] = 2 * Math.PI * fc;
                else
                    hlp[i] = Math.Sin(2 * Math.PI * fc * i) / (Math.PI * i);
                w[i] = 0.42 - 0.5 * Math.Cos(2 * Math.PI * i / (pnts - 1)) + 0.08 * Math.Cos(4 * Math.PI * i / (pnts - 1));
                irbp[i] = hlp[i] * w[i];
            }
            // Dividing by the tap sum makes the 100 taps add up to 1.
            sum = 0;
            for (int j = 0; j < pnts; j++)
                sum += irbp[j];
            for (int j = 0; j < pnts; j++)
                irbp[j] = irbp[j] / sum;
            // Outputs before index 99 are not written, so they keep whatever the caller's output
            // array held.
            for (int i = 99; i < sizeIn; i++)
            {
                output[i] = 0;

                for (int j = 0; j < 99; j++)
                    output[i] += irbp[j] * input[i - j];
                output[i] = output[i] / 10;
            }
        }

        private bool FFT(double[] Rdat, double[] Idat, double[] Routdat, double[] Ioutdat,
                        int N, int LogN, int Ft_Flag)
        {
            // Only 1 (forward) and -1 (inverse) are accepted; any other flag returns false with
            // nothing written.
            if ((Ft_Flag != 1) && (Ft_Flag != -1))
                return false;
            double[] TableCos = new double[] {-1, 0, 0.7071067690849304, 
	      0.9238795042037964, 0.9807852506637573, 0.9951847195625305, 0.9987954497337341, 
	      0.99969881772995, 0.9999247193336487, 0.999981164932251, 0.9999952912330627, 
	      0.9999988079071045, 0.9999997019767761, 0.9999999403953552};

            double[] TableSin = new double[] { 0, -1, -0.7071067690849304, 
	      -0.3826834261417389, -0.19509032368659973, -0.0980171412229538, -0.049067676067352295, 
	      -0.024541229009628296, -0.012271538376808167, -0.006135884672403336, -0.0030679567717015743, 
	      -0.0015339801320806146, -0.0007669902988709509, -0.0003834951785393059};

            // Radix-2 transform of N = 2^LogN points: each of the LogN stages pairs elements NV2
            // apart, stores their sum and their difference rotated by (u1, u2), and advances that
            // rotation by the factor read from the tables at LogN - k. With 14 table entries, LogN
            // can be at most 14; for N = 8 the stages use NV2 = 4, 2, 1 and table entries 2, 1, 0.
            int n2 = N >> 1, NV2 = N, k;
            int i, j, l;
            double tx, ty, m, q, u1, u2, temp;
            for (k = 1; k <= LogN; k++)
            {
                double wptr;
                double wtemp;
                wptr = TableCos[LogN - k];
                wtemp = TableSin[LogN - k];
                // The forward and inverse directions differ only in the sign of the sine part of
                // the rotation.
                if (Ft_Flag == 1) wtemp = -wtemp;
                l = NV2;
                NV2 = l >> 1;
                u1 = 1;
                u2 = 0;
                for (j = 0; j < NV2; j++)
                {
                    int ip;
                    for (i = j; i < N; i += l)
                    {

                        ip = i + NV2;
                        tx = Rdat[i] + Rdat[ip];
                        ty = Idat[i] + Idat[ip];
                        m = Rdat[i] - Rdat[ip];
                        q = Idat[i] - Idat[ip];

                        Routdat[ip] = m * u1 - q * u2;
                        Ioutdat[ip] = q * u1 + m * u2;
                        Routdat[i] = tx;
                        Ioutdat[i] = ty;
                    }
                    temp = u1;
                    u1 = u1 * wptr - u2 * wtemp;
                    u2 = u2 * wptr + temp * wtemp;
                }
            }
            // The bit-reversal pass swaps pairs of positions; j tracks the 1-based reversed index
            // of i, and swapping only when i < j exchanges each pair once. For N = 8, the first
            // swap exchanges positions 1 and 4 (binary 001 and 100).
            for (j = i = 1; i < N; i++)
            {
                if (i < j)
                {
                    int ip = j - 1;
                    k = i - 1;
                    m = Rdat[k];
                    q = Idat[k];
                    Routdat[k] = Rdat[ip];
                    Ioutdat[k] = Idat[ip];
                    Routdat[ip] = m;
                    Ioutdat[ip] = q;
                }
                k = n2;
                while (k < j)
                {
                    j -= k;
                    k >>= 1;
                }
                j += k;
            }
            if (Ft_Flag != 1)
            {
                // The inverse direction divides by N, so a forward transform followed by an
                // inverse one returns the input scale.
                temp = 1.0f / N;
                for (k = 0; k < N; k++)
                {
                    Routdat[k] *= temp;
                    Ioutdat[k] *= temp;
                }
            }
            return true;

        }

        private void UpTo2N(ref double[] values)
        {
            // 16384 is 2^14, the largest N the FFT tables allow; values must hold at least 16384
            // elements, and anything past that is dropped.
            double[] outp = new double[16384];
            for (int i = 0; i < outp.Length; i++)
            {
                outp[i] = values[i];
            }
            values = outp;
        }

        /// <summary>
        /// Метод, изменяющий масштабы ВЕРТИКАЛЬНОЙ и ГОРИЗОНТАЛЬНОЙ шкал
        /// </summary>
        /// <param name="viewParams">Информация о графиках</param>
        /// <param name="scalesContainer">Контейнер шкал</param>
        /// <param name="horizontalScaleChoice">Номер выбранной горизонтальной шкалы</param>
        /// <param name="verticalScaleChoice">Номер выбранной вертикалиной шкалы</param>
        public void UpdateVisualData(ViewParams[] viewParams, ScalesContainer scalesContainer, int horizontalScaleChoice, int verticalScaleChoice)
        {
            // viewParams[i] is paired with SignalDataValues[i], so viewParams may not be longer
            // than the signal list; each element is a struct and is changed in place in the array.
            // Example: the 10 mm/s scale, about 37.8 px/s, over a 250 Hz signal gives about 0.151
            // px per sample.
            for (int i = 0; i < viewParams.Length; i++)
            {
                // The containers hold pixels per second and pixels per microvolt; a trace steps in
                // pixels per sample of its own signal.
                viewParams[i].HorizontalScale = scalesContainer.HorizontalScales[horizontalScaleChoice].Value / SignalDataValues[i].SampleRating;
                viewParams[i].VerticalScale = scalesContainer.VerticalScales[verticalScaleChoice].Value;
            }
        }

        public void SetBufferSize(double screenWidth, double horizontalScale)
        {
            int recsPerScreen = (int)Math.Ceiling(EDFStaticHeader.NumberOfDataRecords / ((screenWidth / (horizontalScale * EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0]))));
        }

        /// <summary>
        /// Метод, обновляющий текущий блок памяти.
        /// </summary>
        /// <param name="currentSampleOfFistSignal"></param>
        /// <param name="samplesPerScreenOfFirstSignal"></param>
        public void UpdateCurrentBlock(int currentSampleOfFistSignal, int samplesPerScreenOfFirstSignal)
        {
            int firstBlock, lastBlock, blockCount;
            bool startsBeforeBuffer, endsPastBuffer, inLastBlock, noReadInProgress;
            // Chained integer division by the buffer size and by the samples per record gives the
            // block index: sample 500000 at 250 samples per record gives 500000 / 1500 = 333, then
            // 333 / 250 = 1.
            firstBlock = currentSampleOfFistSignal / NumberOfBlocksInBuffer / EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0];
            lastBlock = (currentSampleOfFistSignal + samplesPerScreenOfFirstSignal) 
                        / NumberOfBlocksInBuffer / EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0];
            blockCount = EDFStaticHeader.NumberOfDataRecords / NumberOfBlocksInBuffer;
            // The buffer holds NumberOfBlocksInBuffer records from _blockPointer on: it is read again,
            // from the screen's first record, when the screen starts before it or ends past it.
            startsBeforeBuffer = currentSampleOfFistSignal / EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0] < _blockPointer;
            // With _blockPointer at 0 and 250 samples per record, a screen ending at sample 375000
            // reaches record 1500 and triggers a new read.
            endsPastBuffer = (currentSampleOfFistSignal + samplesPerScreenOfFirstSignal) / EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0] >= _blockPointer + NumberOfBlocksInBuffer;
            inLastBlock = currentSampleOfFistSignal / EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0] >= (NumberOfBlocksInBuffer * (blockCount - 1));
            noReadInProgress = !_isAsyncReadInProgress;

            // A file whose records all fit in the buffer is held whole by ReadAllData and never re-read.
            if ((startsBeforeBuffer || endsPastBuffer)
                && SignalDataValues[0].Data.Length > NumberOfBlocksInBuffer * EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0] && noReadInProgress)
            {
                _currentBlock = firstBlock;
                // The new window starts at the screen's first record itself, not at a multiple of
                // NumberOfBlocksInBuffer.
                _blockPointer = currentSampleOfFistSignal / EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0];
                Thread td = new Thread(AsyncReadData);
                // Set before Start, so a call that arrives before the thread runs sees a read in
                // progress and starts no second one.
                _isAsyncReadInProgress = true;
                td.Priority = ThreadPriority.Highest;
                td.Start();
            }
        }
        
        /// <summary>
        /// Асинхронное чтение данных из файла. Чтение первичных данных отдельных первичных сигналов.
        /// </summary>
        public void AsyncReadData()
        {
            // stride first sums every signal's samples per record, so the offset skips
            // _blockPointer whole records: two signals of 250 samples make 1000 bytes per record,
            // and with a 768-byte header and _blockPointer 3000 the read starts at byte 3000768.
            int stride = 0;
            int headerRecordOffset = EDFStaticHeader.NumberOfBytesInHeaderRecord;
            for (int i = 0; i < EDFStaticHeader.NumberOfSignals; i++)
            {
                stride += EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i];
            }
            headerRecordOffset += stride * _blockPointer * 2; //умножение на два - так как два байта на сэмпл
            // stride now counts the bytes in NumberOfBlocksInBuffer records, 1500000 in that
            // example.
            stride *= NumberOfBlocksInBuffer * 2;
            
            try
            {
                double[][] buffer = new double[EDFStaticHeader.NumberOfSignals][];
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = new double[NumberOfBlocksInBuffer  * EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i]];
                }
               
                int p = EDFStaticHeader.NumberOfSignals;
                FileStream stream = new FileStream(EDFStaticHeader.FilePath, FileMode.Open);
                byte[] b = new byte[stride];
                stream.Seek(headerRecordOffset, SeekOrigin.Begin);
                // Near the end of the file fewer bytes may be read; the rest of b stays zero and
                // decodes as digital 0.
                stream.Read(b, 0, stride);
                stream.Dispose();
                int signal = 0;
                int[] sampleIndex = new int[p];
                for (int i = 0; i < sampleIndex.Length; i++)
                {
                    sampleIndex[i] = 0;
                }
                // A record stores each signal's samples contiguously, signal by signal, so signal
                // advances after NumberOfSamplesInEachDataRecord[signal] samples and wraps to 0
                // after the last signal.
                for (int i = 0; i < b.Length; i += 2)
                {
                    if (signal == p)
                    {
                        signal = 0;
                    }
                    // Little-endian 16-bit two's complement: the bytes 0x34, 0x12 give 4660, and
                    // 0xFF, 0xFF give 65535, which becomes -1.
                    buffer[signal][sampleIndex[signal]] = (((b[i + 1] & 0xff) << 8) | (b[i] & 0xff));
                    if (buffer[signal][sampleIndex[signal]] >= 32768)
                    {
                        buffer[signal][sampleIndex[signal]] -= 65536;
                    }
                    sampleIndex[signal]++;
                    if (sampleIndex[signal] % EDFDynamicHeader.NumberOfSamplesInEachDataRecord[signal] == 0)
                    {
                        signal++;
                    }
                }
                //пересчет значений
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Linear map from the digital range to the physical range: physical -3200 to
                    // 3200 over digital -32768 to 32767 gives a gain of about 0.0977, and digital
                    // 0 maps to about 0.049.
                    double difPhDif = ((EDFDynamicHeader.PhysicalMaximum[i] - EDFDynamicHeader.PhysicalMinimum[i])
                        / (EDFDynamicHeader.DigitalMaximum[i] - EDFDynamicHeader.DigitalMinimum[i]));
                    double offset = EDFDynamicHeader.PhysicalMinimum[i] - EDFDynamicHeader.DigitalMinimum[i] * difPhDif;
                    for (int j = 0; j < buffer[i].Length; j++)
                    {
                        buffer[i][j] = buffer[i][j] * difPhDif + offset;
                    }
                }

                //внесение в общий список данных
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Copies into the start of each existing Data array, so afterwards Data index
                    // 0 holds record _blockPointer; UpdateCurrentBlock only starts this read when
                    // signal 0's Data is longer than the buffer.
                    buffer[i].CopyTo(SignalDataValues[i].Data, 0);
                }

            }
            catch (Exception)
            {
                // Rethrown on the reader thread; BlockRead is then not raised, but the flag below
                // is still cleared.
                throw;
            }
            finally
            {
                // Cleared once the samples are in place, so a second read cannot overlap this one.
                _isAsyncReadInProgress = false;
            }
            // Raised on the reader thread, not on the thread that called UpdateCurrentBlock; the
            // empty default handler keeps the event from being null.
            BlockRead(this, EventArgs.Empty);
        }

        /// <summary>
        /// Возвращает массив данных по номеру сигнала, если есть. Если нет, возвращает наибольший из сигналов в списке
        /// (не соответствует объявленному числу по числу сигналов в данном файле для удобства работы с "дополнительными"
        /// сигналами) 
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public double[] GetSignalData(int count)
        {
            // Clamps rather than throws: -5 gives index 0, and an index past the end gives the
            // last entry, which is a derived trace once DetectQRS has run; on an empty list the
            // index becomes -1 and the access throws.
            if (count < 0) { count = 0; }
            else if (count > SignalDataValues.Count - 1) { count = SignalDataValues.Count - 1; }
            return SignalDataValues[count].Data;
        }

        /// <summary>
        /// Метод, считывающий данные из файла
        /// </summary>
        public void ReadAllData()
        {
            try
            {

                int stride = 0;
                int headerRecordOffset = EDFStaticHeader.NumberOfBytesInHeaderRecord;
                for (int i = 0; i < EDFStaticHeader.NumberOfSignals; i++)
                {
                    stride += EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i];
                }
                headerRecordOffset += stride * _blockPointer * 2; //умножение на два - так как два байта на сэмпл

                int p = EDFStaticHeader.NumberOfSignals;
                long recordBytes = 0;
                for (int i = 0; i < p; i++)
                {
                    // A zero or negative count is rejected here, before the decode loop below uses
                    // each count as a modulus.
                    if (EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i] <= 0)
                    {
                        throw new InvalidDataException("Некорректное число отсчётов в записи данных.");
                    }
                    // The 2L keeps the byte count in long arithmetic.
                    recordBytes += EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i] * 2L;
                }

                FileStream stream = new FileStream(EDFStaticHeader.FilePath, FileMode.Open);

                stride = (int)stream.Length - EDFStaticHeader.NumberOfBytesInHeaderRecord;
                if (stream.Length > Int32.MaxValue)
                {
                    throw new Exception("Длина файла превышает размер Int32 - нежданчик!");
                }

                // The record count is limited by the bytes actually present: a header of 1000
                // records over data for 998.5 records gives 998, and a header value of -1 gives 0.
                long dataBytes = Math.Max(0L, stream.Length - EDFStaticHeader.NumberOfBytesInHeaderRecord);
                long recordsInFile = recordBytes > 0 ? dataBytes / recordBytes : 0;
                int numberOfRecords = (int)Math.Min(Math.Max(EDFStaticHeader.NumberOfDataRecords, 0), recordsInFile);
                
                // Only whole records are read, so the decode loop ends on a record boundary with
                // every signal's sampleIndex at the end of its array.
                byte[] b = new byte[numberOfRecords * recordBytes];

                //заполняем списки данных значениями
                for (int i = 0; i < p; i++)
                {
                    // Appended, so the file signals take indices 0 to p - 1 only when the list is
                    // still empty; each signal's rate is its own samples per record over the
                    // record duration.
                    SignalDataValues.Add(new SignalData(EDFDynamicHeader.Label[i],
                                            new double[numberOfRecords * EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i]],
                                            EDFDynamicHeader.NumberOfSamplesInEachDataRecord[i] / EDFStaticHeader.DurationOfDataRecords));            
                }

                // Reading starts at the first record, so this always loads the file from its
                // beginning.
                stream.Seek(EDFStaticHeader.NumberOfBytesInHeaderRecord, SeekOrigin.Begin);
                
                stream.Read(b, 0, b.Length);
                stream.Dispose();
                int signal = 0;//counter for number of signals
                int[] sampleIndex = new int[p];//counter of samples for each signal
                for (int i = 0; i < sampleIndex.Length; i++)
                {
                    sampleIndex[i] = 0;
                }
                for (int i = 0; i < b.Length; i += 2)
                {
                    if (signal == p)
                    {
                        signal = 0;
                    }
                    SignalDataValues[signal].Data[sampleIndex[signal]] = (((b[i + 1] & 0xff) << 8) | (b[i] & 0xff));
                    if (SignalDataValues[signal].Data[sampleIndex[signal]] >= 32768)
                    {
                        SignalDataValues[signal].Data[sampleIndex[signal]] -= 65536;
                    }
                    sampleIndex[signal]++;
                    if (sampleIndex[signal] % EDFDynamicHeader.NumberOfSamplesInEachDataRecord[signal] == 0)
                    {
                        signal++;
                    }
                }
                // значения
                for (int i = 0; i < SignalDataValues.Count; i++)
                {
                    double difPhDif = ((EDFDynamicHeader.PhysicalMaximum[i] - EDFDynamicHeader.PhysicalMinimum[i])
                        / (EDFDynamicHeader.DigitalMaximum[i] - EDFDynamicHeader.DigitalMinimum[i]));
                    double offset = EDFDynamicHeader.PhysicalMinimum[i] - EDFDynamicHeader.DigitalMinimum[i] * difPhDif;
                    for (int j = 0; j < SignalDataValues[i].Data.Length; j++)
                    {
                        SignalDataValues[i].Data[j] = SignalDataValues[i].Data[j] * difPhDif + offset;
                    }
                }

            }
            catch (IOException)
            {
                // The message is printed and the exception is passed on to the caller.
                Console.WriteLine("Ошибка чтения: возможно, не найден файл.");
                throw;
            }
        }
    }
}
