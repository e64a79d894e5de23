// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.IO;

namespace AK.Utility
{
    /// <summary>
    /// Reads and writes one T as an XML file. Errors are kept in LastError: a failed read gives
    /// default(T), a failed write false.
    /// </summary>
    public static class XmlSerializer<T>
    {
        private static readonly System.Xml.Serialization.XmlSerializer _serializer =
            new System.Xml.Serialization.XmlSerializer(typeof(T));

        public static Exception LastError { get; private set; }

        public static T DeserializeFromFile(string fileName)
        {
            LastError = null;
            try
            {
                using (var stream = File.OpenRead(fileName))
                    return (T)_serializer.Deserialize(stream);
            }
            catch (Exception ex)
            {
                LastError = ex;
                return default(T);
            }
        }

        public static bool SerializeToFile(T obj, string fileName)
        {
            LastError = null;
            try
            {
                using (var stream = File.Create(fileName))
                    _serializer.Serialize(stream, obj);
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex;
                return false;
            }
        }
    }
}
