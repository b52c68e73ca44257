using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace edfLib
{
    /// <summary>
    /// Класс, содержащий статическую информация ЭДФ файла (ядро)
    /// </summary>
    public class EDFStaticHeader
    {
        /// <summary>
        /// Путь к файду
        /// </summary>
        private string _path; 
        /// <summary>
        /// Путь к файлу
        /// </summary>
        public string FilePath { get { return _path; } } 
        /// <summary>
        /// Версия формата данного файла
        /// </summary>
        public int VersionOfThisDataFormat { get; set; }
        /// <summary>
        /// Уникальный идентификатор, используемый для определения пациента
        /// </summary>
        public string LocalPatientIdentification { get; set; } 
        /// <summary>
        /// Уникальный словесный идентификатор,описывающий пациента
        /// </summary>
        public string LocalRecordingIdentification { get; set; } 
        /// <summary>
        /// Start date of recording (dd.mm.yy).
        /// </summary>
        public string StartDateOfRecording { get; set; } 
        /// <summary>
        /// Start time of recording (hh.mm.ss).
        /// </summary>
        public string StartTimeOfRecording { get; set; } 
        /// <summary>
        /// Total number of bytes in the header file
        /// </summary>
        public int NumberOfBytesInHeaderRecord { get; set; } 
        /// <summary>
        /// reserved - 44 ascii chars
        /// </summary>
        public string Reserved { get; set; } 
        /// <summary>
        /// number of data records ("-1" if unknown!)
        /// </summary>
        public int NumberOfDataRecords { get; set; } 
        /// <summary>
        /// Duration of each data record in seconds
        /// </summary>
        public double DurationOfDataRecords { get; set; } 
        /// <summary>
        /// Number of input signals
        /// </summary>
        public int NumberOfSignals { get; set; } 
        
        /// <summary>
        /// This reads only the fixed 256-byte part. The widths 8+80+80+8+8+8+44+8+8+4 add up to
        /// 256.
        /// </summary>
        public EDFStaticHeader(string path)
        {
            _path = path;
            byte[] _allData = new byte[256];
            int _alldataOffset;
            try
            {
                FileStream stream = new FileStream(_path, FileMode.Open, FileAccess.Read);
                if (stream.CanRead)
                {
                    // Bytes past a short file or a short Read stay 0.
                    stream.Read(_allData, 0, _allData.Length);
                }
                stream.Dispose();
            }
            catch (IOException)
            {
                // Both handlers only log and rethrow, so the caller still receives the exception.
                Console.WriteLine("Ошибка 1");
                throw;
            }
            catch
            {
                Console.WriteLine("Ошибка 2");
                throw;
            }
           
            _alldataOffset = 0;
            // Int32.Parse with default styles accepts the space padding around the digits.
            this.VersionOfThisDataFormat = Int32.Parse(new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 8)));
            _alldataOffset += 8;
            this.LocalPatientIdentification = new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 80));
            _alldataOffset += 80;
            this.LocalRecordingIdentification = new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 80));
            _alldataOffset += 80;
            this.StartDateOfRecording = new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 8));
            _alldataOffset += 8;
            this.StartTimeOfRecording = new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 8));
            _alldataOffset += 8;
            this.NumberOfBytesInHeaderRecord = Int32.Parse(new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 8)));
            _alldataOffset += 8;
            this.Reserved = new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 44));
            _alldataOffset += 44;
            this.NumberOfDataRecords = Int32.Parse(new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 8)));
            _alldataOffset += 8;
            // A comma becomes a dot and the invariant culture is used, so "0,5" and "0.5" both
            // give 0.5 on any machine locale.
            this.DurationOfDataRecords = Convert.ToDouble(new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 8)).Replace(',', '.'), CultureInfo.InvariantCulture);
            _alldataOffset += 8;
            this.NumberOfSignals = Int32.Parse(new string(Encoding.ASCII.GetChars(_allData, _alldataOffset, 4)));
        }
    }
}
