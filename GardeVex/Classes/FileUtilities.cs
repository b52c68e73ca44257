using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GardeVex.Classes
{
    public static class FileUtilities
    {
        /// <summary>Joins a folder and a file name with one separator between them.</summary>
        public static string AppendPath(string folder, string file)
        {
            if (string.IsNullOrEmpty(folder)) return file;
            return folder.EndsWith("\\") || folder.EndsWith("/") ? folder + file : Path.Combine(folder, file);
        }

        /// <summary>Full paths of the files with the extension (without dot), sorted by name.</summary>
        public static List<string> GetFilesOfType(string folder, string extension, bool recursive)
        {
            if (!Directory.Exists(folder)) return new List<string>();
            return Directory.GetFiles(folder, "*." + extension,
                    recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .OrderBy(f => f).ToList();
        }
    }
}
