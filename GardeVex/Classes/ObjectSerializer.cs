using System.IO;
using System.Xml.Serialization;

namespace GardeVex.Classes
{
    /// <summary>Reads and writes objects as XML files.</summary>
    public static class ObjectSerializer
    {
        /// <summary>The object stored in the file, or the type's default when there is no file.</summary>
        public static T Load<T>(string path)
        {
            if (!File.Exists(path)) return default(T);
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        /// <summary>Writes the object as its own type, which may derive from T.</summary>
        public static void Save<T>(T obj, string path)
        {
            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            using (var stream = File.Create(path))
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
        }
    }
}
