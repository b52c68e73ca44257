/*
 * Writes and reads a file made of a text header followed by data records of 16-bit samples. The
 * constructor opens the stream through the Access setter, which places it just past the space the
 * header takes. AppendData scales each channel's values to shorts and queues them, and WriteBuffer
 * moves each complete data record to the BinaryWriter and counts it. Close then calls SaveFile,
 * which goes back to the start and writes the header with that record count. In read mode,
 * ReadSeconds reads the data records that cover a time window and converts them back to physical
 * values.
 */
namespace SignalManagement.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class EdfFile
    {
        private FileAccess _access;
        private readonly string _filename;
        private readonly EdfHeader _header;
        private bool _isWriting;


        private FileStream _fileStream;
        private StreamWriter _streamWriter;
        private BinaryWriter _binaryWriter;
        /// <summary>
        /// One queue per signal of converted samples that are not yet part of a complete data
        /// record.
        /// </summary>
        private readonly List<short>[] _buffer;
        /// <summary>
        /// Number of data records written so far; SaveFile stores it in the header's
        /// NumberOfDataRecords.
        /// </summary>
        private int _dataRecordsCounter;
        /// <summary>
        /// Bytes per data record: two per sample, summed over all signals. Example: signals with
        /// 250 and 50 samples per record give 600.
        /// </summary>
        private readonly int _lengthOfDataRecordInBytes;
        /// <summary>
        /// Per-signal multiplier that AppendData applies before subtracting the signal's Offset.
        /// </summary>
        private readonly double[] _gains;

        public FileAccess Access
        {
            private get { return _access; }
            // Each assignment opens a new FileStream. ReadWrite is treated as Write. In both modes
            // the stream is placed after the header space, so data starts there.
            set
            {
                if (value == FileAccess.ReadWrite || value == FileAccess.Write)
                {
                    _access = FileAccess.Write;
                    // FileMode.Create replaces any existing file. The header area is left for
                    // SaveFile to fill in.
                    _fileStream = new FileStream(Filename, FileMode.Create, FileAccess.Write);
                    // The header space is one fixed block plus one block per signal, each
                    // ConstantHeaderBytes long.
                    _fileStream.Seek(EdfHeader.ConstantHeaderBytes*(1+_header.NumberOfSignalsInDataRecord), SeekOrigin.Begin);
                    _binaryWriter = new BinaryWriter(_fileStream);
                }
                else
                {
                    _access = FileAccess.Read;
                    // FileMode.Open needs the file to exist already and throws if it does not.
                    _fileStream = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                    _fileStream.Seek(EdfHeader.ConstantHeaderBytes * (1 + _header.NumberOfSignalsInDataRecord), SeekOrigin.Begin);
                }
            }
        }

        public bool IsWriting
        {
            get { return _isWriting; }
            // Setting true also sets HasData, which this class only ever sets to true.
            set
            {
                _isWriting = value;
                if (value)
                {
                    HasData = true;
                }
            }
        }

        public bool HasData { get; private set; }

        public string Filename
        {
            get { return _filename; }
        }

        public EdfHeader Header
        {
            get { return _header; }
        }

        /// <summary>
        /// конструктор объекта для записи фалов edf. Создается пустой файл на диске.
        /// </summary>
        /// <param name="filename">полный путь</param>
        /// <param name="header"></param>
        public EdfFile(string filename, EdfHeader header, FileAccess access)
        {
            _filename = filename;
            _header = header;
            // Assigned after _filename and _header because the setter reads both.
            Access = access;
            _lengthOfDataRecordInBytes = 2*_header.Signals.Sum(element => element.NumberOfSamplesInEachDataRecord);
            _gains = new double[_header.NumberOfSignalsInDataRecord];
            for (var i = 0; i < _gains.Length; i++)
            {
                // Example: an AmplifierGain of 1000 gives a multiplier of 1000, so an input of
                // 0.002 becomes 2 before the offset is subtracted.
                _gains[i] = 1000000.0/_header.Signals[i].AmplifierGain;
            }
            // Set regardless of the access mode; AppendData goes on to check it.
            _isWriting = true;
            _buffer = new List<short>[_header.NumberOfSignalsInDataRecord];
            for (var i = 0; i < _buffer.Length; i++)
            {
                _buffer[i] = new List<short>();
            }
        }

        public void AppendData(double[][] data)
        {
            // In write mode writing resumes even if IsWriting had been set to false.
            if (Access == FileAccess.Write)
                _isWriting = true;

            if (!_isWriting)
                return;

            // A block with fewer arrays than signals is dropped without notice. Arrays beyond the
            // signal count are ignored.
            if (data.Length < _header.NumberOfSignalsInDataRecord)
                return;
            for (var ch = 0; ch < _header.NumberOfSignalsInDataRecord; ch++)
            {
                // Channels may pass different lengths; each one is appended to its own queue.
                for (var k = 0; k < data[ch].Length; k++)
                {
                    // Example: 0.002 times a multiplier of 1000, minus an Offset of 0, gives 2. An
                    // input of 40 gives 40000, which is clamped to 32767.
                    var inValue = data[ch][k]*_gains[ch] - _header.Signals[ch].Offset;
                    if (inValue > 32767)
                    {
                        inValue = 32767;
                    }
                    else if (inValue < -32768)
                    {
                        inValue = -32768;
                    }
                    // The value is clamped to the short range first, so the conversion cannot
                    // overflow. Convert.ToInt16 rounds to the nearest integer, and halves go to
                    // the even one.
                    var outValue = Convert.ToInt16(inValue);
                    _buffer[ch].Add(outValue);
                }
            }
            // Only complete records are written; any leftover samples wait in the queues for the
            // next call.
            WriteBuffer();
        }

        public void SetStartLabel()
        {
        }

        private void WriteBuffer()
        {
            // Only channel 0's queue decides whether a record is complete. A record holds each
            // signal's per-record count of samples, in signal order.
            if (_buffer[0].Count >= _header.Signals[0].NumberOfSamplesInEachDataRecord)
            {
                var bytes = new byte[_lengthOfDataRecordInBytes];
                var count = 0;
                for (var i = 0; i < _buffer.Length; i++)
                {
                    var oneSet = _header.Signals[i].NumberOfSamplesInEachDataRecord;
                    var samples = _buffer[i].GetRange(0, oneSet);
                    _buffer[i].RemoveRange(0, oneSet);
                    for (var q = 0; q < samples.Count; q++)
                    {
                        // BitConverter uses the machine's byte order, which puts the low byte
                        // first on little-endian machines.
                        var writeBytes = BitConverter.GetBytes(samples[q]);
                        bytes[count++] = writeBytes[0];
                        bytes[count++] = writeBytes[1];
                    }
                }
                _binaryWriter.Write(bytes, 0, bytes.Length);
                _dataRecordsCounter++;
                // Repeats until channel 0 holds less than one record. Example: 600 queued at 250
                // per record writes two records and leaves 100.
                WriteBuffer();
            }
        }


        private void SaveFile()
        {
            // Pending data is flushed before the stream is moved back to the start for the header.
            _binaryWriter.Flush();
            // Registering the provider makes code page 1251 and koi8-r available where they are
            // not built in; otherwise GetEncoding would throw.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var koi8r = Encoding.GetEncoding("koi8-r");
            _fileStream.Seek(0, SeekOrigin.Begin);
            // The record count is set before the header text is built, so the text includes it.
            _header.NumberOfDataRecords = _dataRecordsCounter;
            var inBytes = Utility.GetBytes(_header.ToStringInternal());
            // The code page 1251 bytes are converted to the single-byte koi8-r encoding, one byte
            // per header character.
            var writenBytes = Encoding.Convert(Encoding.GetEncoding(1251), koi8r, inBytes);
            _fileStream.Write(writenBytes, 0, writenBytes.Length);

            // Closing the BinaryWriter also closes the underlying stream.
            _binaryWriter.Close();
            _fileStream.Close();
        }

        public double[][] ReadSeconds(double start, double duration)
        {
            // Returns null for a negative start or a zero or negative duration.
            if (start < 0 || duration <= 0)
                return null;
            var samples = new int[_header.NumberOfSignalsInDataRecord];
            var durationSamples = new int[_header.NumberOfSignalsInDataRecord];

            for (var i = 0; i < samples.Length; i++)
            {
                // Samples per second for signal i. Example: 250 samples in a 1-second record gives
                // 250.
                var freqInSec = _header.Signals[i].NumberOfSamplesInEachDataRecord/_header.DurationOfDataRecordSec;

                // Truncated to a whole sample index.
                samples[i] = (int) (start*freqInSec);
                durationSamples[i] = (int) (duration*freqInSec);

            }
            //extract onr set ( = sum samples at one measurement of all channels)
            var oneSetSize = _header.Signals.Sum(sig => sig.NumberOfSamplesInEachDataRecord);
            // Start and duration are summed over all signals, so dividing by oneSetSize gives
            // record indices. Example: rates 250 and 50, start 2 s, duration 1 s: sums 600 and
            // 300, oneSetSize 300, first record 2, last 3.
            long samplesSum = samples.Sum();
            long durationSum = durationSamples.Sum();
            //determine first set of measure
            var firstMeasureSet = samplesSum/oneSetSize;
            //currentStep in recordset + duration equals lastmeasureset
            var lastMeasureSet = (samplesSum + durationSum)/oneSetSize;
            // A window that ends partway into a record also includes that whole record.
            if ((samplesSum + durationSum)%oneSetSize != 0)
                lastMeasureSet++;

            var headerBytesLength = EdfHeader.ConstantHeaderBytes*(1 + _header.NumberOfSignalsInDataRecord);
            // When the request runs past the end of the file, the duration is cut to the samples
            // that remain.
            var dataLengthInBytes = _fileStream.Length - headerBytesLength;
            //if definitely samples length reading from file are is larger than samples in file
            if ((samplesSum + durationSum)*2 > dataLengthInBytes)
                durationSum = dataLengthInBytes/2 - samplesSum;

            // Whole records are read. In the example: (3 - 2) records times 300 samples times 2
            // bytes = 600 bytes.
            var readLenth = (lastMeasureSet - firstMeasureSet)*oneSetSize*2;
            var bytes = new byte[readLenth];
            // Record 2 starts 2*300*2 = 1200 bytes after the header.
            _fileStream.Seek((firstMeasureSet)*oneSetSize*2 + headerBytesLength, SeekOrigin.Begin);
            _fileStream.Read(bytes, 0, bytes.Length);

            var outData = new double[_header.NumberOfSignalsInDataRecord][];
            for (var i = 0; i < outData.Length; i++)
            {
                outData[i] = new double[(lastMeasureSet - firstMeasureSet)*_header.Signals[i].NumberOfSamplesInEachDataRecord];
            }
            var channel = 0;
            var offsets = new int[_header.NumberOfSignalsInDataRecord];
            for (var i = 0; i < offsets.Length; i++)
            {
                offsets[i] = 0;
            }
            // Bytes are read in pairs. The channel moves on after its per-record count of samples
            // and returns to 0 at the start of each record.
            for (var i = 0; i < bytes.Length; i += 2)
            {
                if (channel == _header.NumberOfSignalsInDataRecord)
                    channel = 0;
                // Low byte first. Values of 0x8000 and above are shifted down into the negative
                // range, so 0xFFFE becomes -2.
                outData[channel][offsets[channel]] = ((0xFF & bytes[i + 1]) << 8) | ((0xFF & bytes[i]));

                if (outData[channel][offsets[channel]] >= 0x8000)
                    outData[channel][offsets[channel]] -= 0x10000;

                offsets[channel]++;

                if (offsets[channel]%_header.Signals[channel].NumberOfSamplesInEachDataRecord == 0)
                {
                    channel++;
                }
            }

            for (var i = 0; i < outData.Length; i++)
            {
                // Physical units per digital step. Example: physical -500..500 over digital
                // -32768..32767 gives about 0.01526. The offset the writer subtracts is added back
                // first, so a range not centred on 0 reads back its own values.
                var scale = (_header.Signals[i].PhysicalMaximum - _header.Signals[i].PhysicalMinimum)/
                            (_header.Signals[i].DigitalMaximum - _header.Signals[i].DigitalMinimum);
                for (var j = 0; j < outData[i].Length; j++)
                {
                    outData[i][j] = (outData[i][j] + _header.Signals[i].Offset) * scale;
                }
            }

            // If the window matches whole records exactly, as in the example (600 bytes), they are
            // returned as they are.
            if (durationSum*2L == bytes.Length)
                return outData;

            var needData = new double[outData.Length][];
            for (var i = 0; i < needData.Length; i++)
            {
                needData[i] = new double[durationSamples[i]];
                // Position of the start inside the first record. Example: a start at 2.5 s with
                // 250 samples per record gives 625 mod 250 = 125.
                var mod = samples[i]%_header.Signals[i].NumberOfSamplesInEachDataRecord;
                Array.Copy(outData[i], mod, needData[i], 0, durationSamples[i]);
            }
            return needData;
        }

        /// <summary>
        /// Write mode fills in the header before closing. Read mode only closes the stream. Without
        /// Close, a written file keeps an unfilled header. The stream is closed even when writing
        /// the header fails, and the error reaches the caller.
        /// </summary>
        public void Close()
        {
            // The Access setter, which the constructor calls, has already opened the stream.
            if (_fileStream != null)
            {
                try
                {
                    if (_access == FileAccess.Write)
                    {
                        SaveFile();
                    }
                    else
                    {
                        _fileStream.Close();
                    }
                }
                finally
                {
                    _fileStream.Close();
                }
            }
        }
    }
}
