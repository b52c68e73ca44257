/*
 * Loads a whole EDF recording into memory. The header supplies labels and timing, and every
 * channel's samples are read in one pass. Each channel is then scaled by its physical dimension,
 * and the sampling rate is taken from the first signal. Read must run before the properties hold
 * values.
 */
using System.IO;
using System.Linq;
using SignalManagement.IO;

namespace SignalManagement.Devices
{
    public class EDFReader
    {
        public string[] Labels { get; private set; }
        private double[][] _data;
        public double SamplingRate;

        public double[][] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public int NumberEEG { get; protected set; }
        public int NumberAUX { get; protected set; }

        public void Read(string file)
        {
            var header = new EdfHeader(file);

            var reader = new EdfFile(file, header, FileAccess.Read);

            Labels = header.Signals.Select(element => element.Label.TrimEnd(' ')).ToArray();
            // Reads from second 0 for record duration times record count, so the whole file is
            // read. For example, 300 records of 1 second give 300 seconds.
            _data = reader.ReadSeconds(0, header.DurationOfDataRecordSec * header.NumberOfDataRecords);
            reader.Close();

            for (int i = 0; i < _data.Length; i++)
            {
                var d = _data[i];

                for (int j = 0; j < d.Length; j++)
                {
                    // Converts samples to volts: mV is multiplied by 0.001 and V is kept. uV and
                    // any other or blank dimension are multiplied by 0.000001.
                    if (header.Signals[i].PhysicalDimension.Trim() == "mV") d[j] = d[j] * 0.001;
                    else if (header.Signals[i].PhysicalDimension.Trim() == "V") continue;
                    else if (header.Signals[i].PhysicalDimension.Trim() == "uV")
                        d[j] = d[j] * 0.000001;
                    else d[j] = d[j] * 0.000001;
                }
            }

            // Taken from signal 0 only. For example, 256 samples per 1-second record gives 256.
            SamplingRate = header.Signals[0].NumberOfSamplesInEachDataRecord / header.DurationOfDataRecordSec;
            // Every channel is counted as EEG and none as AUX.
            NumberEEG = _data.Length;
            NumberAUX = 0;
        }
    }
}
