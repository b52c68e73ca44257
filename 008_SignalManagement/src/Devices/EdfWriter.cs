/*
 * Streams multichannel samples into a new EDF file. StartWrite builds a header from the labels and
 * sampling rate and opens the file, AppendData forwards blocks while it is open, and EndWrite
 * closes it.
 */
using System.IO;
using SignalManagement.IO;
using GardeVex.Classes;

namespace SignalManagement.Devices
{
    public class EdfWriter
    {
        private EdfFile writer;

        public void StartWrite(string file, double samplingRate, string[] labels, double sendInterval, string patient = "")
        {
            var hdr = new EdfHeader(labels.Length, samplingRate);
            hdr.LocalPatientId = patient;

            for (int i = 0; i < labels.Length; i++)
            {
                var lbl = labels[i];
                // Blank labels are kept as given, and the others are transliterated before they
                // are stored.
                if (lbl.IsNotNullOrWhiteSpace())
                    lbl = RussainLanguageSpecials.Translit(lbl);
                hdr.Signals[i].Label = lbl;
            }

            writer = new EdfFile(file, hdr, FileAccess.Write);


            writer.IsWriting = true;
        }

        public void EndWrite()
        {
            // Clearing the field makes repeated EndWrite calls and later AppendData calls do
            // nothing.
            if (writer == null) return;
            writer.IsWriting = false;
            writer.Close();
            writer = null;
        }

        public void AppendData(double[][] data)
        {
            if (writer == null) return;
            writer.AppendData(data);
        }

    }
}
