using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace edfLib
{
    /// <summary>
    /// The per-signal part of an EDF header, which follows the 256-byte fixed part: one array per
    /// field, indexed by signal.
    /// </summary>
    public class EDFDynamicHeader
    {
        public string[] Label { get; set; }
        /// <summary>
        /// Unit of the physical values (uV, mV, ...).
        /// </summary>
        public string[] PhysicalDimension { get; set; }
        public double[] PhysicalMinimum { get; set; }
        public double[] PhysicalMaximum { get; set; }
        public int[] DigitalMinimum { get; set; }
        public int[] DigitalMaximum { get; set; }
        public int[] NumberOfSamplesInEachDataRecord { get; set; }

        /// <summary>
        /// Reads the per-signal fields of the file the fixed header came from. Each field holds
        /// its value for every signal in turn: label 16 characters, transducer 80, dimension 8,
        /// physical and digital minimum and maximum 8 each, prefiltering 80, samples per record 8,
        /// reserved 32.
        /// </summary>
        public EDFDynamicHeader(EDFStaticHeader staticHeader)
        {
            int n = staticHeader.NumberOfSignals;
            byte[] data = new byte[256 * n];
            using (FileStream stream = new FileStream(staticHeader.FilePath, FileMode.Open, FileAccess.Read))
            {
                stream.Seek(256, SeekOrigin.Begin);
                stream.ReadExactly(data, 0, data.Length);
            }
            int offset = 0;
            Func<int, string[]> field = width =>
            {
                string[] values = new string[n];
                for (int i = 0; i < n; i++, offset += width)
                {
                    values[i] = Encoding.ASCII.GetString(data, offset, width).Trim();
                }
                return values;
            };
            Label = field(16);
            field(80);
            PhysicalDimension = field(8);
            PhysicalMinimum = Array.ConvertAll(field(8), v => double.Parse(v, CultureInfo.InvariantCulture));
            PhysicalMaximum = Array.ConvertAll(field(8), v => double.Parse(v, CultureInfo.InvariantCulture));
            DigitalMinimum = Array.ConvertAll(field(8), int.Parse);
            DigitalMaximum = Array.ConvertAll(field(8), int.Parse);
            field(80);
            NumberOfSamplesInEachDataRecord = Array.ConvertAll(field(8), int.Parse);
        }
    }
}
