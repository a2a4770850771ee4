using System.Collections.Generic;

namespace LinuxStudio
{
    /// <summary>
    /// One saved remote machine.
    /// </summary>
    public class CRemoteMachineConnectivity
    {
        public string m_strRemoteMachine;
        public string m_strUsername;
        public string m_strPassword;
        public int m_iPort;
    }

    /// <summary>
    /// The saved remote machines, kept in RemoteMachines.xml.
    /// </summary>
    public class CRemoteMachineSerializer
    {
        public List<CRemoteMachineConnectivity> m_RemoteMachineConnectivityList = new List<CRemoteMachineConnectivity>();

        public void AddDetails(CRemoteMachineConnectivity Connectivity)
        {
            m_RemoteMachineConnectivityList.Add(Connectivity);
        }

        public bool serialize()
        {
            return CSettingsStore.Save("RemoteMachines.xml", m_RemoteMachineConnectivityList);
        }

        /// <summary>
        /// Replaces the list with the saved one and returns this object.
        /// </summary>
        public CRemoteMachineSerializer deserialize()
        {
            m_RemoteMachineConnectivityList = CSettingsStore.Load<List<CRemoteMachineConnectivity>>("RemoteMachines.xml");
            return this;
        }
    }
}
