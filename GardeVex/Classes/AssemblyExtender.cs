using System.IO;
using System.Linq;
using System.Reflection;

namespace GardeVex.Classes
{
    public static class AssemblyExtender
    {
        /// <summary>
        /// Writes the assembly's embedded resource (named as given, or ending in "." and that name)
        /// to a file. An existing file is kept unless overwrite is set. False when there is no such
        /// resource or the file exists.
        /// </summary>
        public static bool CopyResourceFileToPath(this Assembly assembly, string resource, string path, bool overwrite)
        {
            var name = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n == resource || n.EndsWith("." + resource));
            if (name == null || (!overwrite && File.Exists(path)))
                return false;
            using (var source = assembly.GetManifestResourceStream(name))
            using (var target = File.Create(path))
                source.CopyTo(target);
            return true;
        }
    }
}
