using System;
using System.IO;
using System.Xml.Serialization;

namespace LinuxStudio
{
    /// <summary>
    /// Reads and writes the add-in's XML files in a LinuxStudio folder of the user's application
    /// data; m_strFolder may point elsewhere.
    /// </summary>
    public static class CSettingsStore
    {
        public static string m_strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LinuxStudio");

        /// <summary>
        /// Returns the saved object, or a new one when nothing is saved yet.
        /// </summary>
        public static T Load<T>(string strFileName) where T : new()
        {
            string strPath = Path.Combine(m_strFolder, strFileName);
            if (!File.Exists(strPath))
                return new T();
            using (FileStream stream = File.OpenRead(strPath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static bool Save<T>(string strFileName, T obj)
        {
            Directory.CreateDirectory(m_strFolder);
            using (FileStream stream = File.Create(Path.Combine(m_strFolder, strFileName)))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
            return true;
        }
    }
}
