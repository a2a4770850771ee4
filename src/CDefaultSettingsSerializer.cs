using System.Collections.Generic;

namespace LinuxStudio
{
    /// <summary>
    /// Default settings: the compiler (gcc, g++ or makefile) and the default project folder.
    /// </summary>
    public class CDefaultSettings
    {
        public string m_SelectedCompiler;
        public string m_DefaultPath;
    }

    /// <summary>
    /// The saved default settings, kept in DefaultSettings.xml; callers use entry 0.
    /// </summary>
    public class CDefaultSettingsSerializer
    {
        public List<CDefaultSettings> m_DefaultSttingsList = new List<CDefaultSettings>();

        public bool serialize()
        {
            return CSettingsStore.Save("DefaultSettings.xml", m_DefaultSttingsList);
        }

        /// <summary>
        /// Replaces the list with the saved one and returns this object.
        /// </summary>
        public CDefaultSettingsSerializer deserialize()
        {
            m_DefaultSttingsList = CSettingsStore.Load<List<CDefaultSettings>>("DefaultSettings.xml");
            return this;
        }
    }
}
