/*
 * Models the fixed-width ASCII header of an EDF recording and converts it between text and
 * objects. A header can be built with defaults for a given signal count and sampling rate, read
 * from the start of a file, or parsed by FromString from an in-memory header string whose start
 * date and time are parsed first. The fixed part takes 256 characters. It is followed by a signal
 * part of 256 characters per signal, in which each field is stored for all signals in turn before
 * the next field begins. ToStringInternal writes the same layout back, padding or cutting every
 * field to its width with ToNormalizeString, and ToByteArray encodes that text one byte per
 * character.
 */
using System;
using System.Text;
using System.IO;

namespace SignalManagement.IO
{
    /// <summary>
    /// Class that contains structure that represent header of EDF file
    /// </summary>
    public class EdfHeader
    {
        /// <summary>
        /// A class describes the data stream. A file can contain data streams with different sampling rates and units of measurement.
        /// </summary>
        public class Signal
        {
            /// <summary>
            /// Label
            /// </summary>
            public string Label { get; set; }
            /// <summary>
            /// Transducer type
            /// </summary>
            public string TransducerType { get; set; }
            /// <summary>
            /// Physical dimension
            /// </summary>
            public string PhysicalDimension { get; set; }
            /// <summary>
            /// Physical minimum
            /// </summary>
            public double PhysicalMinimum { get; set; }
            /// <summary>
            /// Physical maximum
            /// </summary>
            public double PhysicalMaximum { get; set; }
            /// <summary>
            /// Digital minimum
            /// </summary>
            public int DigitalMinimum { get; set; }
            /// <summary>
            /// Digital maximum
            /// </summary>
            public int DigitalMaximum { get; set; }

            /// <summary>
            /// Prefilter
            /// </summary>
            public string Prefiltering { get; set; }
            /// <summary>
            /// Number of samples in each data record
            /// </summary>
            public int NumberOfSamplesInEachDataRecord { get; set; }
            /// <summary>
            /// Reserved
            /// </summary>
            public string Reserved { get; set; }

            /// <summary>
            /// Amplifier gain.
            /// </summary>
            public double AmplifierGain
            {
                // Physical units per digital step: (PhysicalMaximum − PhysicalMinimum) /
                // (DigitalMaximum − DigitalMinimum). The defaults give 512 / 4096 = 0.125 uV per
                // step. The int difference is divided as a double, so equal digital bounds yield
                // Infinity or NaN rather than an exception.
                get
                {
                    return (PhysicalMaximum - PhysicalMinimum) / (DigitalMaximum - DigitalMinimum);
                }
            }

            public double Offset
            {
                // Digital shift such that physical = AmplifierGain × (digital + Offset), which
                // maps DigitalMaximum to PhysicalMaximum and DigitalMinimum to PhysicalMinimum.
                // The defaults give 256 / 0.125 − 2048 = 0. With physical 0..100 and digital
                // −50..50, the gain is 1 and Offset is 50, so digital −50 maps to 0.
                get
                {
                    return PhysicalMaximum / AmplifierGain - DigitalMaximum;
                }
            }

            /// <summary>
            /// Initializes a new instance of the Signal class.
            /// </summary>
            public Signal() : this("Ch", 500)
            {

            }

            /// <summary>
            /// Initializes a new instance of the Signal class with specific label for signal.
            /// </summary>
            public Signal(string label, int numberOfSamplesInEachDataRecords)
            {
                // The defaults describe a symmetric ±256 uV range over a ±2048 digital range,
                // giving the gain and offset worked out above.
                Label = label;
                TransducerType = "";
                PhysicalDimension = "uV";
                PhysicalMinimum = -256;
                PhysicalMaximum = 256;
                DigitalMinimum = -2048;
                DigitalMaximum = 2048;
                Prefiltering = "HP:0.5Hz LP:100Hz NF:off";
                Prefiltering = "None";
                Reserved = "";
                NumberOfSamplesInEachDataRecord = numberOfSamplesInEachDataRecords;
            }

            /// <summary>
            /// Lists the ten fields in header order, one per line, each ending with '\n'. Numbers
            /// are appended with the current culture's formatting, unlike ToStringInternal, which
            /// uses the invariant culture for the physical and digital bounds.
            /// </summary>
            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(Label);
                stringBuilder.Append('\n');
                stringBuilder.Append(TransducerType);
                stringBuilder.Append('\n');
                stringBuilder.Append(PhysicalDimension);
                stringBuilder.Append('\n');
                stringBuilder.Append(PhysicalMinimum);
                stringBuilder.Append('\n');
                stringBuilder.Append(PhysicalMaximum);
                stringBuilder.Append('\n');
                stringBuilder.Append(DigitalMinimum);
                stringBuilder.Append('\n');
                stringBuilder.Append(DigitalMaximum);
                stringBuilder.Append('\n');
                stringBuilder.Append(Prefiltering);
                stringBuilder.Append('\n');
                stringBuilder.Append(NumberOfSamplesInEachDataRecord);
                stringBuilder.Append('\n');
                stringBuilder.Append(Reserved);
                stringBuilder.Append('\n');
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Width of the fixed part of the header and also of each signal's share of the signal
        /// part: 16+80+8+8+8+8+8+80+8+32 = 256.
        /// </summary>
        public const int ConstantHeaderBytes = 256;
        /// <summary>
        /// Gets or sets version
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Gets or sets patient local identifier
        /// </summary>
        public string LocalPatientId { get; set; }
        /// <summary>
        /// Gets or sets recording local identifier
        /// </summary>
        public string LocalRecordingId { get; set; }

        /// <summary>
        /// Combined start date and time. It is set by the file constructor and by FromString; the
        /// constructor taking a signal count leaves it at default(DateTime).
        /// </summary>
        public DateTime StartFullTimeOfRecording
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets start date of file recording
        /// </summary>
        public string StartDateOfRecording { get; internal set; }

        /// <summary>
        /// Gets start time of file recording
        /// </summary>
        public string StartTimeOfRecording { get; internal set; }

        /// <summary>
        /// Gets number of bytes in header record
        /// </summary>
        public int NumberOfBytesInHeaderRecord { get; private set; }

        /// <summary>
        /// Gets or set reserved field
        /// </summary>
        public string Reserved { get; set; }

        /// <summary>
        /// Gets number of data records
        /// </summary>
        public int NumberOfDataRecords { get; internal set; }

        /// <summary>
        /// Gets duration of data record, in seconds.
        /// </summary>
        public double DurationOfDataRecordSec { get; private set; }

        /// <summary>
        /// Gets number of signals in data record
        /// </summary>
        public int NumberOfSignalsInDataRecord { get; private set; }

        /// <summary>
        /// Gets and sets array of signals
        /// </summary>
        public EdfHeader.Signal[] Signals { get; set; }

        /// <summary>
        /// Initializes a new instance of the EdfHeader class with specified number of signals in data record and sampling rate.
        /// </summary>
        /// <param name="numberOfSignals">Number of signals in data record</param>
        /// <param name="samplingRate">Data sampling rate</param>
        public EdfHeader(int numberOfSignals, double samplingRate)
        {
            // The version is "0", and a record count of −1 marks the number of data records as not
            // yet known. The start date and time are taken from the local clock in the dd.MM.yy
            // and hh.mm.ss forms that the header stores.
            Version = "0";
            LocalPatientId = "patient_id";
            LocalRecordingId = "recording_id";
            StartDateOfRecording = DateTime.Now.Date.ToString("dd.MM.yy");
            StartTimeOfRecording = DateTime.Now.TimeOfDay.ToString(@"hh\.mm\.ss");
            // One 256-character block for the fixed part plus one per signal: two signals give 256
            // × 3 = 768.
            NumberOfBytesInHeaderRecord = EdfHeader.ConstantHeaderBytes * (numberOfSignals + 1);
            Reserved = "";
            NumberOfDataRecords = -1;
            DurationOfDataRecordSec = 1;
            NumberOfSignalsInDataRecord = numberOfSignals;

            Signals = new EdfHeader.Signal[NumberOfSignalsInDataRecord];
            for (int i = 0; i < Signals.Length; i++)
            {
                // Every signal gets the default settings and 40 samples per record, replacing the
                // 500 passed by the parameterless Signal constructor.
                Signals[i] = new EdfHeader.Signal();
                Signals[i].NumberOfSamplesInEachDataRecord = 40;
            }

            // The record duration is derived so that 40 samples span one record at the given rate:
            // 40 / 250 Hz = 0.16 s, replacing the 1 set above. At least one signal is required,
            // since Signals[0] throws IndexOutOfRangeException when numberOfSignals is 0.
            DurationOfDataRecordSec = Signals[0].NumberOfSamplesInEachDataRecord / samplingRate;
        }

        /// <summary>
        /// Initializes a new instance of the EdfHeader class with localfile path.
        /// </summary>
        /// <param name="filename">File path to load header from</param>
        public EdfHeader(string filename)
        {
            // Any exception from changing the decimal separator is swallowed, so construction
            // continues either way. The floating-point fields below are parsed with the invariant
            // culture regardless.
            try
            {
                System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator = ".";
            }
            catch (Exception ex) { }


            StreamReader reader = new StreamReader(filename, Encoding.ASCII);
            // The fixed part is read first because its last field, the signal count, sizes the
            // read of the signal part.
            char[] arrayChar = new char[ConstantHeaderBytes];
            reader.Read(arrayChar, 0, EdfHeader.ConstantHeaderBytes);
            string header = new string(arrayChar);

            // Offsets follow the fixed layout: version 0–7, patient 8–87, recording 88–167, date
            // 168–175, time 176–183, header bytes 184–191, reserved 192–235, record count 236–243,
            // duration 244–251, signal count 252–255. Text fields keep their trailing padding
            // spaces.
            this.Version = header.Substring(0, 8);
            this.LocalPatientId = header.Substring(8, 80);
            this.LocalRecordingId = header.Substring(88, 80);
            // Set to the default first so that, if the date or time fails to parse, the swallowed
            // exception leaves StartFullTimeOfRecording at default(DateTime). Any raw date and
            // time strings already taken keep their values.
            this.StartFullTimeOfRecording = new DateTime();
            try
            {
                this.StartDateOfRecording = header.Substring(168, 8);
                this.StartTimeOfRecording = header.Substring(176, 8);

                this.StartFullTimeOfRecording = DateTime.ParseExact(StartDateOfRecording, "dd.MM.yy",
                    System.Globalization.CultureInfo.InvariantCulture);
                // The header stores time as hh.mm.ss, so dots become colons for TimeSpan.Parse:
                // "14.05.09" becomes "14:05:09", which is then added to the parsed date.
                this.StartFullTimeOfRecording += TimeSpan.Parse(this.StartTimeOfRecording.Replace('.', ':'));
            }
            catch (Exception e)
            {
            }

            // These parses sit outside any try, so a malformed count or duration throws
            // FormatException and ends construction. Convert.ToInt32 accepts the space padding
            // around the digits.
            this.NumberOfBytesInHeaderRecord = Convert.ToInt32(header.Substring(184, 8));
            this.Reserved = header.Substring(192, 44);
            this.NumberOfDataRecords = Convert.ToInt32(header.Substring(236, 8));
            this.DurationOfDataRecordSec = double.Parse(header.Substring(244, 8), System.Globalization.CultureInfo.InvariantCulture);
            this.NumberOfSignalsInDataRecord = Convert.ToInt32(header.Substring(252, 4));

            // Signal objects start with defaults; every field is overwritten by the loops below.
            this.Signals = new EdfHeader.Signal[NumberOfSignalsInDataRecord];
            for (int i = 0; i < Signals.Length; i++)
            {
                Signals[i] = new EdfHeader.Signal();
            }


            // The signal part is n × 256 characters, read into one string so that a single offset
            // can run across it.
            arrayChar = new char[ConstantHeaderBytes * NumberOfSignalsInDataRecord];
            reader.Read(arrayChar, 0, arrayChar.Length);
            string signalsHeader = new string(arrayChar);

            // Fields are stored field-major: all labels, then all transducer types, and so on, so
            // one running offset walks every loop in order. With two signals, the labels take 0–31
            // and the transducer types start at 32.
            int offset = 0;
            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].Label = signalsHeader.Substring(offset, 16);
                offset += 16;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].TransducerType = signalsHeader.Substring(offset, 80);
                offset += 80;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].PhysicalDimension = signalsHeader.Substring(offset, 8);
                offset += 8;
            }

            // Spaces are trimmed before parsing with the invariant culture, so "-256    " reads as
            // −256 and a dot is always the decimal separator.
            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].PhysicalMinimum = double.Parse(signalsHeader.Substring(offset, 8).Trim(' '),
                    System.Globalization.CultureInfo.InvariantCulture);
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].PhysicalMaximum = double.Parse(signalsHeader.Substring(offset, 8).Trim(' '),
                    System.Globalization.CultureInfo.InvariantCulture);
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].DigitalMinimum = Convert.ToInt32(signalsHeader.Substring(offset, 8));
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].DigitalMaximum = Convert.ToInt32(signalsHeader.Substring(offset, 8));
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].Prefiltering = signalsHeader.Substring(offset, 80);
                offset += 80;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                // Samples per record for this signal. Divided by DurationOfDataRecordSec, it gives
                // the sampling rate: 40 samples in 0.16 s is 250 Hz, the inverse of the
                // computation in the other constructor.
                this.Signals[i].NumberOfSamplesInEachDataRecord = Convert.ToInt32(signalsHeader.Substring(offset, 8));
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].Reserved = signalsHeader.Substring(offset, 32);
                offset += 32;
            }

            // Only the header is consumed; the reader is closed before any data record that
            // follows it is read.
            reader.Close();
        }


        /// <summary>
        /// Initializes a new instance of the EdfHeader class with specified string that represent EDF file header, and start date and time of the file recording.
        /// </summary>
        /// <param name="header">The string that represent EDF file header</param>
        /// <param name="startDateTime">Date and time to start file recording</param>
        private EdfHeader(string header, DateTime startDateTime)
        {
            try
            {
                System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator = ".";
            }
            catch (Exception ex) { }

            // The fixed-part offsets match the file constructor. The date and time at 168–183 are
            // not reread here, because FromString has already parsed them into startDateTime.
            this.Version = header.Substring(0, 8);
            this.LocalPatientId = header.Substring(8, 80);
            this.LocalRecordingId = header.Substring(88, 80);

            this.StartFullTimeOfRecording = startDateTime;
            this.StartDateOfRecording = this.StartFullTimeOfRecording.Date.ToString("dd.MM.yy");
            // TimeOfDay.ToString() yields hh:mm:ss followed by fractional seconds when there are
            // any. Keeping the first 8 characters and turning colons back into dots maps
            // 14:05:09.5 to "14.05.09".
            this.StartTimeOfRecording = this.StartFullTimeOfRecording.TimeOfDay.ToString().Substring(0, 8).Replace(':', '.');

            this.NumberOfBytesInHeaderRecord = Convert.ToInt32(header.Substring(184, 8));
            this.Reserved = header.Substring(192, 44);
            this.NumberOfDataRecords = Convert.ToInt32(header.Substring(236, 8));
            this.DurationOfDataRecordSec = double.Parse(header.Substring(244, 8), System.Globalization.CultureInfo.InvariantCulture);
            this.NumberOfSignalsInDataRecord = Convert.ToInt32(header.Substring(252, 4));

            this.Signals = new EdfHeader.Signal[NumberOfSignalsInDataRecord];
            for (int i = 0; i < Signals.Length; i++)
            {
                Signals[i] = new EdfHeader.Signal();
            }

            // Here the signal part follows the fixed part in the same string, so the running
            // offset starts at 256 instead of 0. The string must hold 256 × (n + 1) characters, or
            // Substring throws ArgumentOutOfRangeException.
            int offset = ConstantHeaderBytes;
            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].Label = header.Substring(offset, 16);
                offset += 16;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].TransducerType = header.Substring(offset, 80);
                offset += 80;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].PhysicalDimension = header.Substring(offset, 8);
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].PhysicalMinimum = double.Parse(header.Substring(offset, 8).Trim(' '), 
                    System.Globalization.CultureInfo.InvariantCulture);
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].PhysicalMaximum = double.Parse(header.Substring(offset, 8).Trim(' '),
                    System.Globalization.CultureInfo.InvariantCulture);
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].DigitalMinimum = Convert.ToInt32(header.Substring(offset, 8));
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].DigitalMaximum = Convert.ToInt32(header.Substring(offset, 8));
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].Prefiltering = header.Substring(offset, 80);
                offset += 80;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].NumberOfSamplesInEachDataRecord = Convert.ToInt32(header.Substring(offset, 8));
                offset += 8;
            }

            for (int i = 0; i < NumberOfSignalsInDataRecord; i++)
            {
                this.Signals[i].Reserved = header.Substring(offset, 32);
                offset += 32;
            }
        }

        /// <summary>
        /// Initializes a new instance of the EdfHeader class with specified string that represent EDF file header.
        /// </summary>
        /// <param name="header">The string that represent EDF file header</param>
        public static EdfHeader FromString(string header)
        {
            // A null header gives a null result instead of an exception.
            if (header == null)
            {
                return null;
            }
            // The 16 characters at 168 are the date field directly followed by the time field,
            // parsed together as dd.MM.yyHH.mm.ss. There is no try here, so an unparsable value
            // throws FormatException to the caller.
            return new EdfHeader(header, DateTime.ParseExact(header.Substring(168, 16), "dd.MM.yyHH.mm.ss",
                System.Globalization.CultureInfo.InvariantCulture));
        }

        public byte[] ToByteArray()
        {
            // Code page 1251 stores one byte per character, so the array length equals the
            // header's character count, 256 × (n + 1).
            return Utility.GetBytes(this.ToStringInternal());
        }

        public char[] ToCharArray()
        {
            return this.ToStringInternal().ToCharArray();
        }

        /// <summary>
        /// Each field is padded with spaces or cut to its width, so a returned string has 256
        /// characters for the fixed part plus 256 per element of Signals. The header byte count and
        /// the signal count are written from the stored properties, not from Signals.Length, so
        /// Signals must keep NumberOfSignalsInDataRecord elements for the text to describe its own
        /// length.
        /// </summary>
        public string ToStringInternal()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(this.Version.ToNormalizeString(8));
            stringBuilder.Append(this.LocalPatientId.ToNormalizeString(80));
            stringBuilder.Append(this.LocalRecordingId.ToNormalizeString(80));
            stringBuilder.Append(this.StartDateOfRecording.ToNormalizeString(8));
            stringBuilder.Append(this.StartTimeOfRecording.ToNormalizeString(8));
            stringBuilder.Append(this.NumberOfBytesInHeaderRecord.ToString().ToNormalizeString(8));
            stringBuilder.Append(this.Reserved.ToNormalizeString(44));
            stringBuilder.Append(this.NumberOfDataRecords.ToString().ToNormalizeString(8));
            // The duration is formatted with the current culture, so a comma decimal separator is
            // replaced by a dot: "0,16" becomes "0.16". Longer values are cut to 8 characters, so
            // 0.333333333 is written as "0.333333".
            stringBuilder.Append(this.DurationOfDataRecordSec.ToString().Replace(',','.').ToNormalizeString(8));
            stringBuilder.Append(this.NumberOfSignalsInDataRecord.ToString().ToNormalizeString(4));

            // Signal fields are written field-major, in the same order in which both constructors
            // read them back.
            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.Label.ToNormalizeString(16));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.TransducerType.ToNormalizeString(80));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.PhysicalDimension.ToNormalizeString(8));
            }

            foreach (var signal in Signals)
            {
                // The invariant culture keeps a dot as the decimal separator, matching the
                // invariant parse on reading. Longer representations are cut to 8 characters.
                stringBuilder.Append(signal.PhysicalMinimum.ToString(System.Globalization.CultureInfo.InvariantCulture).ToNormalizeString(8));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.PhysicalMaximum.ToString(System.Globalization.CultureInfo.InvariantCulture).ToNormalizeString(8));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.DigitalMinimum.ToString(System.Globalization.CultureInfo.InvariantCulture).ToNormalizeString(8));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.DigitalMaximum.ToString(System.Globalization.CultureInfo.InvariantCulture).ToNormalizeString(8));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.Prefiltering.ToNormalizeString(80));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.NumberOfSamplesInEachDataRecord.ToString().ToNormalizeString(8));
            }

            foreach (var signal in Signals)
            {
                stringBuilder.Append(signal.Reserved.ToNormalizeString(32));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the same fixed-width header text, in the layout that FromString parses.
        /// </summary>
        public override string ToString()
        {
            return this.ToStringInternal();
        }
    }
}
