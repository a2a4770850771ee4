using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using LinuxStudio;
using VisualStudio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LinuxStudio.Tests
{
    /// <summary>
    /// Loads the add-in into the Visual Studio stand-in as the example start does, with its saved
    /// files and projects in a fresh folder, and answers the dialogs that a command opens.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        public const string User = "lsdev", Password = "lsdev-pass";
        /// <summary>
        /// Each test instance gets a folder named lstest- plus the first 8 hex digits of a new
        /// GUID, so runs do not share files.
        /// </summary>
        protected readonly string m_strDir = Path.Combine(Path.GetTempPath(), "lstest-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        protected readonly Connect m_Connect = new Connect();
        protected readonly List<string> m_Messages = new List<string>();
        protected readonly StringWriter m_Out = new StringWriter();
        private readonly TextWriter m_OldOut = Console.Out;
        private Queue<Action<Form>> m_Steps;
        /// <summary>
        /// A form stays open across several ticks, so this set makes sure each form is handled only
        /// once.
        /// </summary>
        private readonly HashSet<Form> m_Seen = new HashSet<Form>();
        /// <summary>
        /// When null, message boxes are closed; otherwise the button whose text matches is clicked.
        /// </summary>
        protected string m_strAnswer;

        protected TestBase()
        {
            Directory.CreateDirectory(m_strDir);
            // Redirects DefaultSettings.xml and RemoteMachines.xml into the test folder, so a new
            // test starts with no saved entries.
            CSettingsStore.m_strFolder = Path.Combine(m_strDir, "settings");
            // Clears the static fields that an earlier test in the same process may have set.
            GlobalSection.ProjectLocation = GlobalSection.ProjectName = GlobalSection.RemoteProject = null;
            GlobalSection.m_ConnectionId = -1;
            GlobalSection.m_Connected = GlobalSection.m_ProjectCreatedOrNot = false;
            // Climbs five levels from the test output folder to reach stubs; the ':' separator
            // used below is the Unix PATH form.
            string strStubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", strStubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Set before OnConnection so that output printed during setup also ends up in Output.
            Console.SetOut(m_Out);
            Array custom = new object[0];
            m_Connect.OnConnection(CStandIn.Make<DTE2>(new CDTE()), ext_ConnectMode.ext_cm_UISetup, CStandIn.Make<AddIn>(new CAddIn { ProgID = "LinuxStudio.Connect" }), ref custom);
        }

        public void Dispose()
        {
            Console.SetOut(m_OldOut);
        }

        protected string Output { get { return m_Out.ToString(); } }

        /// <summary>
        /// Runs a command through Connect.Exec; each step answers the next dialog that opens, and
        /// message boxes are recorded and closed (or answered with m_strAnswer's button).
        /// </summary>
        protected bool Exec(string strName, params Action<Form>[] steps)
        {
            m_Steps = new Queue<Action<Form>>(steps);
            Timer timer = StartTimer();
            object variantIn = null, variantOut = null;
            bool handled = false;
            try
            {
                // The name carries the same ProgID prefix that OnConnection was given.
                m_Connect.Exec("LinuxStudio.Connect." + strName, vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
            }
            finally
            {
                // Stopped even when Exec throws, so no tick acts on forms during the next test.
                timer.Stop();
            }
            // A step that is left over means its dialog never opened, and the test fails.
            Assert.Empty(m_Steps);
            return handled;
        }

        /// <summary>
        /// Mono fires no tick while the same timer's tick runs, so each step that may open a
        /// nested dialog runs with a timer of its own.
        /// </summary>
        private Timer StartTimer()
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += OnTick;
            timer.Start();
            return timer;
        }

        private void OnTick(object sender, EventArgs e)
        {
            // The last visible open form is taken as the dialog that opened most recently.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (top == null || !m_Seen.Add(top))
                return;
            if (top.GetType().Name == "MessageBoxForm")
            {
                // The message text is read from a private field of the message box form.
                m_Messages.Add((string)top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top));
                if (m_strAnswer != null)
                    Click(top, m_strAnswer);
                else
                    top.Close();
            }
            else if (m_Steps.Count > 0)
            {
                // A step can open a nested dialog that blocks this tick, so it runs while a timer
                // of its own is active.
                Timer inner = StartTimer();
                try
                {
                    m_Steps.Dequeue()(top);
                }
                finally
                {
                    inner.Stop();
                }
            }
            else
                top.Close();
        }

        protected static T Find<T>(Form form, string strName) where T : Control
        {
            // The search covers all child controls, and Single throws unless exactly one control
            // has that name.
            return (T)form.Controls.Find(strName, true).Single();
        }

        protected static void Set(Form form, string strName, string strText)
        {
            Find<Control>(form, strName).Text = strText;
        }

        protected static void Click(Form form, string strText)
        {
            // Throws if no button anywhere in the form has this text.
            All<Button>(form).First(b => b.Text == strText).PerformClick();
        }

        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            // Walks depth-first and yields each control before its children.
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T child in All<T>(c))
                    yield return child;
            }
        }

        /// <summary>Answers Mono's OpenFileDialog with a file.</summary>
        protected static Action<Form> PickFile(string strPath)
        {
            return form =>
            {
                // Takes the second control whose type is exactly ComboBox, so subclasses are
                // skipped.
                All<ComboBox>(form).Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = strPath;
                Click(form, "Open");
            };
        }

        /// <summary>Answers Mono's FolderBrowserDialog with a folder.</summary>
        protected static Action<Form> PickFolder(string strPath)
        {
            return form =>
            {
                TreeView tree = All<TreeView>(form).First();
                // The tree's private parentDialog field exposes the dialog, so SelectedPath can be
                // set without browsing.
                FolderBrowserDialog dialog = (FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
                dialog.SelectedPath = strPath;
                Click(form, "OK");
            };
        }

        /// <summary>The Settings dialog's answer: a compiler and a default project folder.</summary>
        protected static Action<Form> Settings(string strCompiler, string strFolder)
        {
            return form =>
            {
                Find<ComboBox>(form, "cmbBox_Compiler").SelectedItem = strCompiler;
                Set(form, "txt_DefaultPath", strFolder);
                Click(form, "OK");
            };
        }

        /// <summary>Saves settings, then makes a new project through New Linux Project, in the
        /// test's folder unless another is given.</summary>
        protected string NewProject(string strCompiler, string strName, string strLocation = null)
        {
            strLocation = strLocation ?? m_strDir;
            Exec("SettingsLinuxPrj", Settings(strCompiler, strLocation));
            Exec("NewLinuxProject", form => { Set(form, "txt_ProjectName", strName); Click(form, "OK"); });
            // For example, the name "hello" in a test folder /tmp/lstest-1a2b3c4d gives
            // /tmp/lstest-1a2b3c4d/hello.
            return Path.Combine(strLocation, strName);
        }

        /// <summary>Saves the local machine in Remote Machine Connection, picks it and connects.</summary>
        protected void ConnectTo(string strPassword)
        {
            Exec("RemoteMachineConnection", form =>
            {
                Click(form, "+");
                Click(form, "Add");
                Set(form, "txt_remoteIP", "localhost");
                Set(form, "txt_UserName", User);
                Set(form, "txt_Password", strPassword);
                Click(form, "Save");
                // The settings folder starts empty, so the machine just saved is entry 0.
                Find<ComboBox>(form, "cmboBox_SelectMachine").SelectedIndex = 0;
                Click(form, "Connect");
            });
        }
    }
}
