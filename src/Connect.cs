/*
 * Registers the add-in's ten commands under a Linux Studio menu and routes each call to one
 * CLinuxStudioManager. The host calls OnConnection first, which stores the DTE2 and AddIn and
 * creates the manager; commands are created and placed on the menu only in UI setup mode. The host
 * then calls QueryStatus to enable the commands and Exec to run them, both matching the full name
 * LinuxStudio.Connect. followed by the short name. The other lifecycle callbacks do nothing.
 */
namespace LinuxStudio
{
    using System;
    using Microsoft.VisualStudio.CommandBars;
    using EnvDTE;
    using EnvDTE80;
    using System.Windows.Forms;
    using System.Resources;
    using Extensibility;

    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    public partial class Connect : IDTExtensibility2, IDTCommandTarget
    {
        /// <summary>
        /// Created in OnConnection around the host's DTE2; Exec calls into it, so it must exist
        /// before any command runs.
        /// </summary>
        public CLinuxStudioManager m_ADNManager = null;

        /// <summary>
        /// Walks every command the host knows and returns the one whose full name equals the
        /// argument, or null if none does. It does not stop at the first hit, so with duplicate
        /// names the last one wins. Registration uses it to avoid creating a command twice.
        /// </summary>
        public EnvDTE.Command GetCommandObject(string strCommand)
        {
            EnvDTE.Command oRetCommand = null;
            foreach(EnvDTE.Command command in (_applicationObject.Commands as EnvDTE80.Commands2))
            {
                if(command.Name == strCommand)
                {
                    oRetCommand = command;
                }
            }
            return oRetCommand;
        }

	    /// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}
		


		/// <summary>
		/// Keeps the host's DTE2 and AddIn, makes the manager that Exec uses, and at setup
		/// registers the ten commands once and puts them in a "Linux Studio" menu.
		/// </summary>
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			// Both are stored first because the manager and the command registration below depend
			// on them.
			_applicationObject = (DTE2)application;
			_addInInstance = (AddIn)addInInst;
			m_ADNManager = new CLinuxStudioManager(_applicationObject);
			// In any mode other than UI setup, only the manager is created and no menu or command
			// is touched.
			if (connectMode == ext_ConnectMode.ext_cm_UISetup)
			{
				object[] contextGUIDS = new object[] { };
				Commands2 commands = (Commands2)_applicationObject.Commands;
				CommandBar menuBar = ((CommandBars)_applicationObject.CommandBars)["MenuBar"];
				// Adds a new popup to the main menu bar; the final true marks the control as
				// temporary.
				CommandBarPopup linuxStudioPopup = (CommandBarPopup)menuBar.Controls.Add(MsoControlType.msoControlPopup, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
				linuxStudioPopup.Caption = "Linux Studio";
				// Each row holds a short command name and the text used for both the button and
				// its tooltip; the row index sets the menu position, i + 1.
				string[,] strCommands = {
					{ "NewLinuxProject", "New Linux Project" },
					{ "OpenLinuxProject", "Open Linux Project" },
					{ "OpenLinuxProjectFolder", "Open Linux Project Folder" },
					{ "OpenLinuxProjectFromServer", "Open Linux Project From Server" },
					{ "RemoteMachineConnection", "Remote Machine Connection" },
					{ "CompileLinuxPrj", "Compile" },
					{ "RunLinuxPrj", "Run" },
					{ "MakeFile", "Create Makefile" },
					{ "SettingsLinuxPrj", "Settings" },
					{ "AboutLinuxStudio", "About Linux Studio" } };
				for (int i = 0; i < strCommands.GetLength(0); i++)
				{
					Command command = GetCommandObject("LinuxStudio.Connect." + strCommands[i, 0]);
					// Only a command the host does not yet know is created, so running setup again
					// adds no duplicate commands; new ones are supported, enabled, shown as
					// picture and text, and behave as buttons.
					if (command == null)
					{
						command = commands.AddNamedCommand2(_addInInstance, strCommands[i, 0], strCommands[i, 1], strCommands[i, 1], true, 59, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
					}
					// Every command, whether new or existing, is placed in the popup at position i
					// + 1.
					command.AddControl(linuxStudioPopup.CommandBar, i + 1);
				}
			}
		}

		public virtual void OnAddInsUpdate (ref System.Array custom)
		{
		}

		public virtual void OnBeginShutdown (ref System.Array custom)
		{
		}

		public virtual void OnStartupComplete (ref System.Array custom)
		{
		}

		public virtual void OnDisconnection(Extensibility.ext_DisconnectMode removeMode, ref System.Array custom)
		{
		}

        /// <summary>
        /// Set in OnConnection; GetCommandObject and the registration loop read it.
        /// </summary>
        public EnvDTE80.DTE2 _applicationObject;
        public EnvDTE.AddIn _addInInstance;

        /// <summary>
        /// Acts only on the default execute option. handled starts false and becomes true only when
        /// the name matches one of the ten commands; the manager's return values are ignored.
        /// </summary>
        public virtual void Exec(string CmdName, EnvDTE.vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool handled)
        {
            handled = false;
            if (ExecuteOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
            {
                
                    // CompareTo is case-sensitive and uses the current culture; 0 means the names
                    // are equal.
                    if (CmdName.CompareTo("LinuxStudio.Connect.NewLinuxProject") == 0)
                    {
                        m_ADNManager.InvokeNewLinuxProject(m_ADNManager);
                        handled = true;

                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.OpenLinuxProjectFromServer") == 0)
                    {
                        m_ADNManager.OpeningProjectFromRemoteServer();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.OpenLinuxProject") == 0)
                    {
                        m_ADNManager.InvokeOpenNewLinuxProject();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.OpenLinuxProjectFolder") == 0)
                    {
                        m_ADNManager.InvokeNewLinuxProjectOpenFolder();
                        handled = true;

                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.RemoteMachineConnection") == 0)
                    {
                        m_ADNManager.InvokeConnectCommand();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.CompileLinuxPrj") == 0)
                    {
                        m_ADNManager.InvokeCompileCommand();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.RunLinuxPrj") == 0)
                    {
                        m_ADNManager.InvokeRunCommand();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.MakeFile") == 0)
                    {
                        m_ADNManager.CreateMakeFile();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.SettingsLinuxPrj") == 0)
                    {
                        m_ADNManager.InvokeDefaultSettings();
                        handled = true;
                    }
                    else if (CmdName.CompareTo("LinuxStudio.Connect.AboutLinuxStudio") == 0)
                    {
                        m_ADNManager.AboutLinuxStudioProject();
                        handled = true;
                    }
                   
                   
            }
        }


        /// <summary>
        /// Each of the ten commands is reported enabled and supported whenever no status text is
        /// requested; other names leave StatusOption unchanged, and text requests are ignored.
        /// Project and connection state are not consulted here, so those checks happen inside the
        /// manager methods.
        /// </summary>
        public virtual void QueryStatus(string CmdName, EnvDTE.vsCommandStatusTextWanted NeededText, ref EnvDTE.vsCommandStatus StatusOption, ref object CommandText)
        {
            if (NeededText == EnvDTE.vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
            {
                if (CmdName.CompareTo("LinuxStudio.Connect.NewLinuxProject") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                    
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.OpenLinuxProject") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.OpenLinuxProjectFolder") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.OpenLinuxProjectFromServer") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.RemoteMachineConnection") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.CompileLinuxPrj") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.RunLinuxPrj") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.MakeFile") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.SettingsLinuxPrj") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
                else if (CmdName.CompareTo("LinuxStudio.Connect.AboutLinuxStudio") == 0)
                {
                    StatusOption = (EnvDTE.vsCommandStatus)EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
                }
            }
        }
    }
}
