using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Emgu.CV;
using Microsoft.Win32;

namespace GardeVex.FaceTracking.Helpers
{
    /// <summary>
    /// Saves and loads a camera calibration through a file dialog. The file is plain text: the three
    /// rows of the intrinsic matrix, then the distortion coefficients k1 k2 p1 p2 k3 k4 k5 k6.
    /// </summary>
    public static class EMGUHelper
    {
        private const string Filter = "Camera calibration|*.calib|All files|*.*";

        public static void SaveDialog(IntrinsicCameraParameters parameters)
        {
            var dialog = new SaveFileDialog { Filter = Filter, FileName = "Calibration.calib" };
            if (dialog.ShowDialog() != true)
                return;
            var lines = new List<string>();
            for (int row = 0; row < 3; row++)
                lines.Add(Join(Enumerable.Range(0, 3).Select(col => parameters.IntrinsicMatrix[row, col])));
            lines.Add(Join(Enumerable.Range(0, 8).Select(i => parameters.DistortionCoeffs[i, 0])));
            File.WriteAllLines(dialog.FileName, lines);
        }

        /// <summary>The calibration in the chosen file, or null when no file is chosen.</summary>
        public static IntrinsicCameraParameters LoadDialog()
        {
            var dialog = new OpenFileDialog { Filter = Filter };
            if (dialog.ShowDialog() != true)
                return null;
            var values = File.ReadAllText(dialog.FileName).Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            var parameters = new IntrinsicCameraParameters();
            for (int i = 0; i < 9; i++)
                parameters.IntrinsicMatrix[i / 3, i % 3] = values[i];
            for (int i = 0; i < 8; i++)
                parameters.DistortionCoeffs[i, 0] = values[9 + i];
            return parameters;
        }

        private static string Join(IEnumerable<double> values)
        {
            return string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }
    }
}
