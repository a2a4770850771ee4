/*
 * Carries out the Linux Studio menu commands through the Visual Studio automation model. Dialogs
 * pick a remote machine or a project, and a project folder is turned into a solution through DTE2.
 * The static fields of GlobalSection hold the state the commands share: the project path and name,
 * the index of the chosen connection, and two flags. Most open and create paths set the project
 * flag, and connecting sets the connection flag; compile and run check both, re-read the saved
 * machine list and settings, work over SSH helpers, and write results to an Output window pane.
 */
using Microsoft.VisualStudio.CommandBars;
using System;
using System.Diagnostics;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using shell;
using sharpSshTest.sharpssh_samples;
using MakeItSoLib;
using SolutionParser_VS2008;
using MakeItSo;

namespace LinuxStudio
{
    public partial class CLinuxStudioManager
    {
        /// <summary>
        /// Automation root of the host IDE, used by every method that touches the solution,
        /// documents or Output window; the parameterless constructor leaves it null.
        /// </summary>
        public  EnvDTE80.DTE2 m_DTE2 = null;
        /// <summary>
        /// Shared static text of the last connection attempt; it keeps the previous result until
        /// the next connect.
        /// </summary>
        public static string message = "Connecting...";
        public CLinuxStudioManager(EnvDTE80.DTE2 DTE2)
        {
            m_DTE2 = DTE2;
        }
        public CLinuxStudioManager() { }
        /// <summary>
        /// Shows the connection dialog, which leaves the chosen entry's index in
        /// GlobalSection.m_ConnectionId, then reloads the saved machine list and opens a shell with
        /// that entry's host, user and password. Only a result starting with the success text sets
        /// m_Connected, and the text goes to the Output pane either way. Returns 0 on every path.
        /// </summary>
        public int InvokeConnectCommand()
        {
             RemoteMachineConnectionForm m_RemoteMachineConnectionForm = new RemoteMachineConnectionForm();
             m_RemoteMachineConnectionForm.ShowDialog();  
             // Closed without picking a machine: there is no entry to connect to.
             if (GlobalSection.m_ConnectionId == -1)
                 return 0;
             // The list is read from storage again here, so the index must match the order the
             // dialog saw.
             CRemoteMachineSerializer m_CRemoteMachineSerializer = new CRemoteMachineSerializer();
             m_CRemoteMachineSerializer.deserialize();
             message=SshShellTest.RunExample(m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword);
             // The prefix match is case-sensitive; any other text leaves m_Connected unchanged, so
             // a failed retry does not clear an earlier success.
             if (message.StartsWith("Remote Machine Connection Successfull")) 
             {
                 GlobalSection.m_Connected=(true);
             }
             MessagesInOutputWindow(message); 
            return 0;
        }
        /// <summary>
        /// Runs the new-project dialog with this manager passed in; on OK, builds a solution from
        /// the folder now held in GlobalSection.ProjectLocation.
        /// </summary>
        public int InvokeNewLinuxProject(CLinuxStudioManager m_ADNManager)
        {
            NewLinuxCppProjectForm NewLinuxCppProj = new NewLinuxCppProjectForm(m_ADNManager);
            if (NewLinuxCppProj.ShowDialog() == DialogResult.OK)
            {
                if(CreateAndDisplayProjectInSolutionExplorer(GlobalSection.ProjectLocation))
                    MessageBox.Show("New C++ Project created Successfully");
                CreateAndDisplayProjectInSolutionExplorer(GlobalSection.ProjectLocation);
            }
            return 0;
        }

        /// <summary>
        /// Opens an existing .sln. It splits the full path into the project name (file name without
        /// extension) and the containing folder, sets the project flag, and loads the solution.
        /// Returns 1 whether or not a file was picked.
        /// </summary>
        public int InvokeOpenNewLinuxProject()
        {
            OpenFileDialog OpenNewProject = new OpenFileDialog();
            OpenNewProject.DefaultExt = "*.sln";
            OpenNewProject.Filter = "Sln files (*.sln)|*.sln";
            if (OpenNewProject.ShowDialog() == DialogResult.OK)
            {
                GlobalSection.ProjectLocation = OpenNewProject.FileName;
                int ProjectNameFirst,FileNameLast;
                // Both indexes come from the full file path and the dot found is the last one, so
                // a file named a.b.sln gives the name a.b.
                FileNameLast = GlobalSection.ProjectLocation.LastIndexOf(".");
                ProjectNameFirst = GlobalSection.ProjectLocation.LastIndexOf(Path.DirectorySeparatorChar);
                GlobalSection.m_ProjectCreatedOrNot = true;
                // For C:\work\demo\demo.sln, ProjectNameFirst is the last separator and FileNameLast
                // the dot before sln, so ProjectName becomes demo and ProjectLocation C:\work\demo.
                GlobalSection.ProjectName = GlobalSection.ProjectLocation.Substring(ProjectNameFirst + 1, (FileNameLast - ProjectNameFirst ) - 1);
                // This runs after the name is taken because it overwrites the path the indexes
                // refer to; from here on ProjectLocation is the folder, not the file.
                GlobalSection.ProjectLocation = GlobalSection.ProjectLocation.Substring(0, ProjectNameFirst);

                // The dialog's file name is used because ProjectLocation no longer holds the file
                // path.
                LoadAndDisplayInSolutionExplorer(OpenNewProject.FileName);
            }
            return 1;
        }
        /// <summary>
        /// Lets the user pick any file and stores its full path as ProjectLocation and the part
        /// after the last backslash as ProjectName, then asks the IDE to open it as a solution. It
        /// leaves m_ProjectCreatedOrNot unchanged and returns true even when cancelled.
        /// </summary>
        public bool OpeningFolderInSolutionExpolrer()
        {
            OpenFileDialog OpenSlnFolder = new OpenFileDialog();
            if (OpenSlnFolder.ShowDialog() == DialogResult.OK)
            {
                GlobalSection.ProjectLocation = OpenSlnFolder.FileName;
                string File = GlobalSection.ProjectLocation;
                // Only the separator is searched, so for C:\work\demo.sln the name becomes
                // demo.sln, extension included.
                GlobalSection.ProjectName = File.Substring(File.LastIndexOf("\\") + 1, File.Length - File.LastIndexOf("\\") - 1);
                LoadAndDisplayInSolutionExplorer(GlobalSection.ProjectLocation);
            }
            return true;
        }
        /// <summary>
        /// Needs an earlier successful connect. After the server dialog returns OK, the folder in
        /// GlobalSection.ProjectLocation is marked as the project and built into a solution.
        /// </summary>
        public void OpeningProjectFromRemoteServer()
        {
            if (GlobalSection.m_Connected)
            {
                OpeningLinuxStudioProjectFromServer OpenLinuxStudioPrj = new OpeningLinuxStudioProjectFromServer();
                // Cancelled: no project was downloaded.
                if (OpenLinuxStudioPrj.ShowDialog() != DialogResult.OK)
                    return;
                GlobalSection.m_ProjectCreatedOrNot = true;
                CreateAndDisplayProjectInSolutionExplorer(GlobalSection.ProjectLocation);
            }
            else
            {
                MessageBox.Show("Please Establish a connection to any remote machine");
            }
        }
        /// <summary>
        /// Asks the IDE to open the given .sln and reports success to the Output pane; any
        /// exception is shown in a message box and turns into false.
        /// </summary>
        public bool LoadAndDisplayInSolutionExplorer(string OpenFolderLoad)
        {
            try
            {
                EnvDTE.Solution Solution = m_DTE2.Solution;
                Solution.Open(OpenFolderLoad);

                MessagesInOutputWindow("Successfully Loaded"); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks an existing folder (no new-folder button), takes its last path segment as the
        /// project name, and builds a solution from the folder's contents. Errors go to a message
        /// box, and the result is true in every case.
        /// </summary>
        public bool InvokeNewLinuxProjectOpenFolder()
        {
            try
            {
                FolderBrowserDialog OpenProjectFolder = new FolderBrowserDialog();
                OpenProjectFolder.ShowNewFolderButton = false;
                if (OpenProjectFolder.ShowDialog() == DialogResult.OK)
                {
                    GlobalSection.ProjectLocation = OpenProjectFolder.SelectedPath;
                    int ProjectNameFirst = GlobalSection.ProjectLocation.LastIndexOf(Path.DirectorySeparatorChar);
                    // For C:\work\demo, ProjectNameFirst points at the last separator and the name
                    // becomes demo; a path ending in a separator, such as C:\, gives an empty
                    // name.
                    GlobalSection.ProjectName = GlobalSection.ProjectLocation.Substring(ProjectNameFirst + 1, GlobalSection.ProjectLocation.Length - ProjectNameFirst - 1);
                    GlobalSection.m_ProjectCreatedOrNot = true;
                    CreateAndDisplayProjectInSolutionExplorer(GlobalSection.ProjectLocation);
                   
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return true;
        }
        /// <summary>
        /// Turns a folder into a solution. It saves and closes open documents, creates a solution
        /// named after the folder's last segment, then walks every file below the folder. The first
        /// .sln met stops the walk and is opened instead; .suo files met before it are deleted, and
        /// every other file is added as an existing item. If no .sln is met, the new solution is
        /// saved as folder\name.sln. Errors go to a message box, and the result is always true.
        /// </summary>
        public bool CreateAndDisplayProjectInSolutionExplorer(string OpenFolderLoad)
        {

           

            string file = null, ext = null;
            Solution m_Solution;
            try
            {
                m_DTE2.Documents.CloseAll(vsSaveChanges.vsSaveChangesYes);
                // The files are listed before anything is written, so the .sln saved at the end is
                // not part of this walk; Directory.GetFiles gives no fixed order.
                string[] files = Directory.GetFiles(OpenFolderLoad, "*.*", SearchOption.AllDirectories);
                char[] splitchar = { Path.DirectorySeparatorChar };
                // The solution name is the last segment of the split path, so a trailing separator
                // would leave it empty.
                string[] Name = OpenFolderLoad.Split(splitchar);
                m_Solution = m_DTE2.Solution;
                GlobalSection.ProjectLocation = OpenFolderLoad;
                    m_Solution.Create(OpenFolderLoad, Name[Name.Length - 1]);
                  

                 for (int i = 0; i < files.Length; i++)
                {
                    file = files[i];
                    ext = Path.GetExtension(file);
                    // Returns at once, so the SaveAs below is skipped and the existing .sln is
                    // used as it is.
                    if (ext == ".sln")
                    {
                          LoadAndDisplayInSolutionExplorer(file);
                         
                        return true;
                    }
                    if (ext == ".suo")
                    {
                        File.Delete(file);
                        continue;
                    }
                    // Each remaining file from any depth is added one at a time.
                    m_DTE2.ItemOperations.AddExistingItem(files[i]);
                }
                // Reached only when no .sln was met; for C:\work\demo this writes
                // C:\work\demo\demo.sln, the path CreateMakeFile later builds.
                m_Solution.SaveAs(OpenFolderLoad + Path.DirectorySeparatorChar + Name[Name.Length - 1] + ".sln");
                m_DTE2.Documents.CloseAll(vsSaveChanges.vsSaveChangesYes);


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return true;
        }
        /// <summary>
        /// Wraps a value in single quotes for a POSIX shell, so spaces and special characters reach
        /// the command as one literal word. Each embedded quote becomes '\'' (close, escaped quote,
        /// reopen), so it's turns into 'it'\''s'. Null gives an empty string, not an empty quoted
        /// word.
        /// </summary>
        internal static string ShellQuote(string value)
        {
            if (value == null)
                return "";
            return "'" + value.Replace("'", "'\\''") + "'";
        }
        /// <summary>
        /// Needs a project and a connection. It saves all documents, reads the first settings entry
        /// and the machine list, and picks a build command. For gcc or g++ that is the first .c or
        /// .cpp file found under the project, by bare name; any other setting uses make -B. It then
        /// gets a remote base folder, appends the project name, uploads the project folder there,
        /// and runs the command in that folder only if the upload succeeded.
        /// </summary>
        public bool InvokeCompileCommand()
        {
           if(GlobalSection.m_ProjectCreatedOrNot)
           {
               if (GlobalSection.m_Connected)
               {
                   string[] files;
                   string filename=null;
                   CDefaultSettingsSerializer Def = new CDefaultSettingsSerializer();
                   Def.deserialize();
                   m_DTE2.Documents.SaveAll();
                   CRemoteMachineSerializer m_CRemoteMachineSerializer = new CRemoteMachineSerializer();
                   m_CRemoteMachineSerializer.deserialize();
                   if(Def.m_DefaultSttingsList[0].m_SelectedCompiler=="gcc"|| Def.m_DefaultSttingsList[0].m_SelectedCompiler == "g++")
                   {
                       files = Directory.GetFiles(GlobalSection.ProjectLocation, "*.*", SearchOption.AllDirectories);
                       int i;
                       for (i = 0; i < files.Length; i++)
                       {
                           string sCheckFileExtn = Path.GetExtension(files[i]);
                           if (sCheckFileExtn == ".c" || sCheckFileExtn == ".cpp")
                           {
                               // Only the file name is kept, without its subfolder. If no source
                               // file exists, filename stays null and ShellQuote turns it into an
                               // empty string.
                               filename = files[i].Substring(files[i].LastIndexOf(Path.DirectorySeparatorChar) + 1);
                               break;
                           }
                       }
                       if(Def.m_DefaultSttingsList[0].m_SelectedCompiler == "gcc")
                       filename = "gcc " + ShellQuote(filename);
                       else
                           filename = "g++ " + ShellQuote(filename);


                   }
                   else 
                   {
                       // -B makes make rebuild every target regardless of timestamps.
                       filename = "make -B";
                   }
                   // The returned text is used as the remote base folder, and the project goes
                   // into a subfolder named after ProjectName.
                   string FolderLocation = SshExpectTest.RunExample(m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword);
                   FolderLocation = FolderLocation+ "/" + GlobalSection.ProjectName;
                   bool Uploadd=SshFileTransferTest.RunExample(m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword, true, GlobalSection.ProjectLocation, FolderLocation);
                   if(Uploadd)
                   {
                       string Output = SShCompileCommand.RunExample(m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword, FolderLocation, filename);
                       // Any output at all, warnings included, is shown instead of the success
                       // line.
                       if (Output == "")
                       {
                           MessagesInOutputWindow("Compilation Completed Successfully");
                       }
                       else
                       {
                           MessagesInOutputWindow(Output);
                       }
                   }
               }
               else
               {
                   MessageBox.Show("Please Establish a Remote Connection");
               }
           }
           else
           {
            MessageBox.Show("Please Create or Open a Project");
           }
            return true;
           
        }
        public bool InvokeRunCommand()
        {
            if (GlobalSection.m_ProjectCreatedOrNot)
            {
                if (GlobalSection.m_Connected)
                {
                    // Rederives ProjectName from the folder path; with no dot in the last segment
                    // the whole segment is used, so C:\work.v1\demo gives demo.
                    int FileNameLast = GlobalSection.ProjectLocation.LastIndexOf(".");
                    int ProjectNameFirst = GlobalSection.ProjectLocation.LastIndexOf(Path.DirectorySeparatorChar);
                    // When there is no dot, or the only dot is in an earlier folder name, the last
                    // segment has no extension, so the end of the string is used.
                    if (FileNameLast == -1 || FileNameLast < ProjectNameFirst)
                    {
                        FileNameLast = GlobalSection.ProjectLocation.Length;
                    }
                    GlobalSection.ProjectName = GlobalSection.ProjectLocation.Substring(ProjectNameFirst + 1, (FileNameLast - ProjectNameFirst) - 1);
                    CRemoteMachineSerializer m_CRemoteMachineSerializer = new CRemoteMachineSerializer();
                    m_CRemoteMachineSerializer.deserialize();
                    string line = SshExpectTest.RunExample(m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword);
                    line = line + "/" + GlobalSection.ProjectName;
                    CDefaultSettingsSerializer Def = new CDefaultSettingsSerializer();
                    Def.deserialize();

                    bool bmf;
                    // ToLower makes Makefile or MAKEFILE count as well; any other value, gcc and
                    // g++ included, runs in non-makefile mode.
                    if (Def.m_DefaultSttingsList[0].m_SelectedCompiler.ToLower() != "makefile")
                        bmf = false;
                    else
                        bmf = true;
                    GlobalSection.Output = SShRunCommand.RunExample(m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername, m_CRemoteMachineSerializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword, line, bmf);
                    GlobalSection.Output=GlobalSection.Output.Replace("@KTS@", "\n");                         
                                                                                             
                                                                                 
                    MessagesInOutputWindow(GlobalSection.Output);
                }
                else
                {
                    MessageBox.Show("Please Establish a connection to any remote machine");
                }
            }
            else
            {
                MessageBox.Show("Please Create or Open a Project");
            }
            return true;
           
        }
        /// <summary>
        /// Works only with a project open and the compiler setting equal to makefile in any case.
        /// If a file named makefile in any case already exists below the project, the user must
        /// confirm a rebuild. The solution at ProjectLocation\ProjectName.sln is parsed, updated
        /// from its configuration and passed to MakefileBuilder, and the Makefile in the project
        /// folder is then opened in Notepad.
        /// </summary>
        public bool CreateMakeFile()
        {

            string ConfigFile = null;
            CDefaultSettingsSerializer Def = new CDefaultSettingsSerializer();
            Def.deserialize();
            if (GlobalSection.m_ProjectCreatedOrNot)
            {
                if (Def.m_DefaultSttingsList[0].m_SelectedCompiler.ToLower() == "makefile")
                {

                    string[] files = Directory.GetFiles(GlobalSection.ProjectLocation, "*.*", SearchOption.AllDirectories);
                    int n;
                    for (n = 0; n < files.Length; n++)
                    {
                        string fil = files[n].Substring(files[n].LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        if (fil.ToLower() == "makefile")
                        {
                            // No keeps the existing file and returns before parsing; Yes ends the
                            // search at the first match.
                            if (MessageBox.Show("Do you want to create makefile Once again ?", "Warning", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                return true;
                            break;
                        }
                    }
                    Log.clear();
                    if (GlobalSection.ProjectLocation != "")
                    {
                        // For ProjectLocation C:\work\demo and name demo this gives
                        // C:\work\demo\demo.sln.
                        ConfigFile = GlobalSection.ProjectLocation + Path.DirectorySeparatorChar + GlobalSection.ProjectName + ".sln";
                    }
                    if (ConfigFile == "")
                    {
                        Log.log("No solution file found.");
                        System.Windows.Forms.MessageBox.Show("No solution file found.");
                        return false;
                    }

                    Log.log("Parsing " + ConfigFile);
                    // Each step works on what the previous one left in parser, so parse must run
                    // before updateSolutionFromConfig and createMakefile.
                    SolutionParserBase parser = new SolutionParser();
                    parser.parse(ConfigFile);
                    Log.log("Parsing succeeded.");
                    parser.updateSolutionFromConfig();

                    Log.log("Creating makefile...");
                    MakefileBuilder.createMakefile(parser.ParsedSolution);
                    Log.log("Creating makefile succeeded.");
                    MessageBox.Show("Makefile created Successfully");
                    // Notepad is started on ProjectLocation\Makefile with exactly that
                    // capitalisation.
                    System.Diagnostics.Process.Start("notepad.exe", GlobalSection.ProjectLocation + Path.DirectorySeparatorChar + "Makefile");


                }
                else
                {
                    MessageBox.Show("Please change the makefile property in settings Dialog");
                }
            }
            else
            {
                MessageBox.Show("Please Create or Open a Project");
            }
            return true;


        }
        /// <summary>
        /// Writes the text as a line to the "Linux Studio" pane of the Output window, made once,
        /// and brings the pane forward.
        /// </summary>
        public void MessagesInOutputWindow(string strMessage)
        {
            if (m_OutputWindowPane == null)
                m_OutputWindowPane = m_DTE2.ToolWindows.OutputWindow.OutputWindowPanes.Add("Linux Studio");
            m_OutputWindowPane.OutputString(strMessage + Environment.NewLine);
            m_OutputWindowPane.Activate();
        }
        /// <summary>
        /// Null until the first message; each manager instance holds its own pane.
        /// </summary>
        private OutputWindowPane m_OutputWindowPane = null;
        /// <summary>
        /// Shows the settings dialog modally. Compile, run and makefile creation re-read the saved
        /// settings each time, so a change applies to the next command.
        /// </summary>
        public bool InvokeDefaultSettings()
        {
            LinuxStudioSettings ob = new LinuxStudioSettings();
            ob.ShowDialog();
            return true;
        }
        /// <summary>
        /// Shows the about dialog modally and returns true.
        /// </summary>
        public bool AboutLinuxStudioProject()
        {
            AboutLinuxStudio ob = new AboutLinuxStudio();
            ob.ShowDialog();
            return true;
        }

    }

    /// <summary>
    /// Static state read and written by every command in the manager, so values left by one command
    /// carry over to the next.
    /// </summary>
    public class GlobalSection
    {
        //Create Project Section
        public static string ProjectLocation;
        public static string ProjectName;
        public static string RemoteProject;
        /// <summary>
        /// -1 means no machine is chosen; otherwise it is an index into the deserialized machine
        /// list, read by connect, compile and run.
        /// </summary>
        public static int m_ConnectionId = -1;
        public static string SelectedCompiler;
        public static string Output;
        /// <summary>
        /// Set to true by most open and create paths; compile, run and makefile creation refuse to
        /// work while it is false.
        /// </summary>
        public static bool m_ProjectCreatedOrNot = false;
        /// <summary>
        /// Set to true by a successful connect; compile, run and opening from the server check it.
        /// </summary>
        public static bool m_Connected = false;


    }
}
