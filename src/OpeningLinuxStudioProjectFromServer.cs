/*
 * Lets the user browse directories on a remote machine over SSH and download one into a local
 * folder as the current project. On load it reads saved connection and default settings, takes a
 * starting remote path from SshExpectTest, and lists it through Display, which runs
 * SshChangeDirectory and splits its shell output into list items. Clicks and double-clicks build
 * remote paths in location and GlobalSection.RemoteProject, and OK copies that directory with
 * SshFileTransferTest. Every remote call uses the connection entry at
 * GlobalSection.m_ConnectionId.
 */
using System;
using System.IO;
using System.Windows.Forms;
using sharpSshTest.sharpssh_samples;
using MakeItSo;

namespace LinuxStudio
{
    public partial class OpeningLinuxStudioProjectFromServer : Form
    {
        /// <summary>
        /// Replaced by the result of deserialize() on load and again before each listing and
        /// download; its connection list must hold an entry at GlobalSection.m_ConnectionId.
        /// </summary>
        public CRemoteMachineSerializer serializer;
        public CDefaultSettingsSerializer obj_DefaultSerializer;


        /// <summary>
        /// Remote path currently listed; empty means the starting directory, before any
        /// double-click.
        /// </summary>
        public string location;

        public OpeningLinuxStudioProjectFromServer()
        {
            serializer = new CRemoteMachineSerializer();
            obj_DefaultSerializer = new CDefaultSettingsSerializer();

           
            InitializeComponent();
        }

        private void OpeningLinuxStudioProjectFromServer_Load(object sender, EventArgs e)
        {
            serializer = serializer.deserialize();

            obj_DefaultSerializer = obj_DefaultSerializer.deserialize();
            // The first saved default, when any exists, pre-fills the download folder; otherwise
            // the box stays blank until Set is used.
            if (obj_DefaultSerializer.m_DefaultSttingsList.Count != 0)
                txt_DownloadDirectory.Text = obj_DefaultSerializer.m_DefaultSttingsList[0].m_DefaultPath;

            // The returned string serves as the starting remote path, so pressing OK before any
            // click would use it unchanged.
            GlobalSection.RemoteProject = SshExpectTest.RunExample(serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword);
            location = "";

            btn_Back.Enabled = false;
            Display(location);

        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
           
            // Accepts only an entry with no extension that isn't named makefile in any letter
            // case, treating it as a directory.
            if (lstbox_Directory.SelectedItem != null && Path.GetExtension(lstbox_Directory.SelectedItem.ToString().Trim()) == "" && lstbox_Directory.SelectedItem.ToString().ToLower() != "makefile")
            {
                serializer = serializer.deserialize();

                // The local project folder is the download folder plus the last segment of the
                // remote path: "/home/u/proj" gives "proj".
                GlobalSection.ProjectLocation = txt_DownloadDirectory.Text + Path.DirectorySeparatorChar + GlobalSection.RemoteProject.Substring(GlobalSection.RemoteProject.LastIndexOf("/") + 1);

                // The name comes from the selected entry, while RemoteProject comes from the last
                // click, which normally names the same entry.
                GlobalSection.ProjectName = lstbox_Directory.SelectedItem.ToString().Trim();               

                // Downloads RemoteProject into the download folder; the dialog closes with OK only
                // after this call returns.
                SshFileTransferTest.RunExample(serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword, false, txt_DownloadDirectory.Text, GlobalSection.RemoteProject);
                DialogResult = DialogResult.OK;
                Close();

            }
            else
            {
                MessageBox.Show("Please Select Directory");
            }

        }

        private void lstbox_Directory_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstbox_Directory.SelectedItem != null && Path.GetExtension(lstbox_Directory.SelectedItem.ToString().Trim()) == "" && lstbox_Directory.SelectedItem.ToString().ToLower() != "makefile")
            {
                // At the top level the new path is the starting path plus the entry, e.g.
                // "/home/u" + "/" + "src"; deeper down, the entry is appended to location.
                if (location == "")
                {
                    location = SshExpectTest.RunExample(serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword) + "/" + lstbox_Directory.SelectedItem.ToString();

                }
                else
                {
                location = location + "/" + lstbox_Directory.SelectedItem.ToString();
                                  
                }

                GlobalSection.RemoteProject = location;
                // Lists the new directory and enables Back so the user can go up again.
                Display(location);
                btn_Back.Enabled = true;
            }
            else
            {
                MessageBox.Show("Please Select any Directory");
            }
        }

        private void Display(string DirectoryName)
        {
            
            // A path with an extension is treated as a file and not listed.
            if (Path.GetExtension(DirectoryName) == "")
            {
                serializer = serializer.deserialize();
                
                DirectoryName = SshChangeDirectory.RunExample(serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword, DirectoryName);
                

                lstbox_Directory.Items.Clear();

                int postn;
                int postn1;
                // The listing is taken from after the last echoed "$ ls" line up to the last line
                // break, dropping the prompt after it. For "$ ls\r\na\r\nb\r\n$ " postn is 0 and
                // postn1 is 10, so Substring(5, 7) gives "\na\r\nb\r\n", trimmed to "a\r\nb".
                postn = DirectoryName.LastIndexOf("$ ls" + "\r\n");
                postn1 = DirectoryName.LastIndexOf("\r\n");
                DirectoryName = DirectoryName.Substring(postn + 5, postn1 - postn - 3);
                DirectoryName = DirectoryName.Trim();
                Boolean Outputend = false;

               
                if (DirectoryName.Trim() != "")
                {

                    // Each line becomes one item with its trailing \r removed: "a\r\nb" adds "a"
                    // then "b"; once no \n remains, the rest is the last item and the loop ends.
                    do
                    {
                        postn = DirectoryName.IndexOf("\n");
                        if (postn == -1)
                        {
                            postn = DirectoryName.Length;
                            Outputend = true;
                        }
                        lstbox_Directory.Items.Add(DirectoryName.Substring(0, postn).TrimEnd('\r'));
                        if (Outputend)
                            DirectoryName = DirectoryName.Substring(postn).Trim();
                        else
                            DirectoryName = DirectoryName.Substring(postn + 1).Trim();
                    } while (DirectoryName.Trim() !="");

                }
            }
            else
            {
                MessageBox.Show("Please Select any Directory");
                
            }


        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
                location = location.Trim();
                if (location == "")
                {
                    Display("");
                }
                else
                {
                    // Drops the last path segment, e.g. "/home/u/src/lib" becomes "/home/u/src".
                    int Len = location.LastIndexOf("/");
                    
                    location = location.Substring(0, Len);
                    Display(location);
                    
                }
            // Disabled after one step, so only one level back is possible until the next
            // double-click.
            btn_Back.Enabled = false;
        }

      

        private void btn_set_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.ShowNewFolderButton = false;
                // Cancelling leaves the download folder unchanged.
                if (fbd.ShowDialog() != DialogResult.OK)
                    return;
                txt_DownloadDirectory.Text = fbd.SelectedPath;
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }

        private void lstbox_Directory_MouseClick(object sender, MouseEventArgs e)
        {
            // A single click only records the clicked entry as RemoteProject, built as on
            // double-click, for OK to download; files are recorded too, but OK rejects them.
            if (lstbox_Directory.SelectedItem == null)
                return;
            if (location == "")
                GlobalSection.RemoteProject = SshExpectTest.RunExample(serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword) + "/" + lstbox_Directory.SelectedItem.ToString();
            else
                GlobalSection.RemoteProject = location + "/" + lstbox_Directory.SelectedItem.ToString();
        }

        /// <summary>
        /// Wired by the designer; selection is handled in the mouse-click handlers instead.
        /// </summary>
        private void lstbox_Directory_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
