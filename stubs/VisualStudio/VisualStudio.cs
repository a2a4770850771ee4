// Stand-in for Visual Studio, the host that loads the add-in; Visual Studio itself is not rebuilt.
// It answers only the automation members that LinuxStudio calls: the solution (real .sln files whose
// files are Solution Items), documents, item operations, commands, the menu bar, the Output window
// and the AddIn. What Solution Explorer and the Output window would show goes to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using EnvDTE;

namespace VisualStudio
{
    /// <summary>
    /// Answers an interop interface by calling the member of the same name and argument count on a
    /// plain object; interface results are answered the same way.
    /// </summary>
    public class CStandIn : RealProxy, IRemotingTypeInfo
    {
        private readonly object m_Target;

        private CStandIn(Type type, object target) : base(type)
        {
            m_Target = target;
        }

        public static T Make<T>(object target)
        {
            return (T)new CStandIn(typeof(T), target).GetTransparentProxy();
        }

        public static object Unwrap(object proxy)
        {
            return ((CStandIn)RemotingServices.GetRealProxy(proxy)).m_Target;
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type type, object o)
        {
            return type.IsInterface;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            object[] args = call.Args.Select(a => a == Type.Missing ? null : a).ToArray();
            MethodInfo target = m_Target.GetType().GetMethods().FirstOrDefault(m => m.Name == method.Name && m.GetParameters().Length == args.Length);
            if (target == null)
                return new ReturnMessage(new NotImplementedException("Visual Studio stand-in: " + method.DeclaringType.Name + "." + method.Name), call);
            try
            {
                object result = target.Invoke(m_Target, args);
                if (result != null && method.ReturnType.IsInterface && !method.ReturnType.IsInstanceOfType(result))
                    result = new CStandIn(method.ReturnType, result).GetTransparentProxy();
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException ex)
            {
                return new ReturnMessage(ex.InnerException, call);
            }
        }
    }

    /// <summary>
    /// The automation root, DTE2.
    /// </summary>
    public class CDTE
    {
        public CSolution Solution { get; } = new CSolution();
        public CCommands Commands { get; } = new CCommands();
        public CCommandBar MenuBar { get; } = new CCommandBar("MenuBar");
        public CItemOperations ItemOperations { get; }
        public CDocuments Documents { get; } = new CDocuments();
        public CToolWindows ToolWindows { get; } = new CToolWindows();

        public CDTE()
        {
            ItemOperations = new CItemOperations(Solution);
        }

        public object CommandBars
        {
            get { return CStandIn.Make<Microsoft.VisualStudio.CommandBars.CommandBars>(new CCommandBars { MenuBar = MenuBar }); }
        }
    }

    public class CCommandBars
    {
        public CCommandBar MenuBar;

        /// <summary>
        /// Any index, such as a menu name, gives the top menu bar here, whereas Visual Studio
        /// returns the command bar of that name.
        /// </summary>
        public CCommandBar this[object Index] { get { return MenuBar; } }
    }

    public class CAddIn
    {
        public string ProgID { get; set; }
    }

    public class CSolution
    {
        public string m_strFolder;
        public string m_strName;
        public List<string> m_Items = new List<string>();

        public void Create(string Destination, string Name)
        {
            m_strFolder = Destination;
            m_strName = Name;
            m_Items.Clear();
        }

        /// <summary>
        /// Writes the solution as Visual Studio does, its files as Solution Items with paths
        /// relative to it; a relative file name is taken from the current folder, as any file name.
        /// </summary>
        public void SaveAs(string FileName)
        {
            string strPath = Path.GetFullPath(FileName.EndsWith(".sln") ? FileName : FileName + ".sln");
            m_strFolder = Path.GetDirectoryName(strPath);
            m_strName = Path.GetFileNameWithoutExtension(strPath);
            List<string> lines = new List<string> {
                "", "Microsoft Visual Studio Solution File, Format Version 12.00", "# Visual Studio Version 17",
                "Project(\"{2150E333-8FDC-42A3-9474-1A3956D46DE8}\") = \"Solution Items\", \"Solution Items\", \"{" + Guid.NewGuid().ToString().ToUpper() + "}\"",
                "\tProjectSection(SolutionItems) = preProject" };
            foreach (string item in m_Items)
                lines.Add("\t\t" + item + " = " + item);
            lines.AddRange(new[] { "\tEndProjectSection", "EndProject", "Global",
                "\tGlobalSection(SolutionProperties) = preSolution", "\t\tHideSolutionNode = FALSE", "\tEndGlobalSection", "EndGlobal" });
            File.WriteAllText(strPath, string.Join("\r\n", lines) + "\r\n");
            Show();
        }

        public void Open(string FileName)
        {
            string[] lines = File.ReadAllLines(FileName);
            Create(Path.GetDirectoryName(Path.GetFullPath(FileName)), Path.GetFileNameWithoutExtension(FileName));
            bool bItems = false;
            foreach (string line in lines.Select(l => l.Trim()))
            {
                if (line == "EndProjectSection")
                    bItems = false;
                else if (bItems && line.Contains(" = "))
                    m_Items.Add(line.Substring(0, line.IndexOf(" = ")));
                bItems |= line.StartsWith("ProjectSection(SolutionItems)");
            }
            Show();
        }

        public void AddItem(string strFile)
        {
            string strFull = Path.GetFullPath(strFile), strRoot = Path.GetFullPath(m_strFolder) + Path.DirectorySeparatorChar;
            m_Items.Add((strFull.StartsWith(strRoot) ? strFull.Substring(strRoot.Length) : strFull).Replace(Path.DirectorySeparatorChar, '\\'));
        }

        private void Show()
        {
            Console.WriteLine("Solution Explorer: Solution '" + m_strName + "' (" + m_Items.Count + " items) in " + m_strFolder);
            foreach (string item in m_Items)
                Console.WriteLine("Solution Explorer:     " + item);
        }
    }

    public class CItemOperations
    {
        private readonly CSolution m_Solution;

        public CItemOperations(CSolution solution)
        {
            m_Solution = solution;
        }

        /// <summary>
        /// Visual Studio adds the file and returns the new ProjectItem; this stub only records the
        /// path and returns null.
        /// </summary>
        public object AddExistingItem(string FileName)
        {
            m_Solution.AddItem(FileName);
            return null;
        }
    }

    /// <summary>
    /// No document is open in the stand-in, so there is nothing to save or close.
    /// </summary>
    public class CDocuments
    {
        public void CloseAll(vsSaveChanges Save)
        {
        }

        public void SaveAll()
        {
        }
    }

    public class CCommand
    {
        public string Name { get; set; }
        public string ButtonText { get; set; }

        /// <summary>
        /// Position is ignored and the command is appended to the owner's controls, while Visual
        /// Studio inserts it at that position and returns the new control; here the result is null.
        /// </summary>
        public object AddControl(object Owner, int Position)
        {
            ((CCommandBar)CStandIn.Unwrap(Owner)).m_Controls.Add(this);
            return null;
        }
    }

    public class CCommands : IEnumerable
    {
        public List<CCommand> m_Commands = new List<CCommand>();

        public IEnumerator GetEnumerator()
        {
            return m_Commands.Select(c => CStandIn.Make<Command>(c)).ToList().GetEnumerator();
        }

        /// <summary>
        /// Only Name and ButtonText are kept; the tooltip, bitmap, status and style are ignored,
        /// and a repeated name adds a second command where Visual Studio throws.
        /// </summary>
        public CCommand AddNamedCommand2(object AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, object Bitmap, ref object[] ContextUIGUIDs, int vsCommandStatusValue, int CommandStyleFlags, object ControlType)
        {
            CCommand command = new CCommand { Name = ((AddIn)AddInInstance).ProgID + "." + Name, ButtonText = ButtonText };
            m_Commands.Add(command);
            return command;
        }
    }

    /// <summary>
    /// A menu bar or menu; its controls are popups or commands.
    /// </summary>
    public class CCommandBar
    {
        public string Caption { get; set; }
        public List<object> m_Controls = new List<object>();

        public CCommandBar(string strCaption)
        {
            Caption = strCaption;
        }

        public CCommandBar CommandBar { get { return this; } }

        public CCommandBar Controls { get { return this; } }

        /// <summary>
        /// Every call adds an empty-captioned popup at the end, whatever the Type and Before
        /// arguments ask for; Visual Studio adds a control of the given type at the given place.
        /// </summary>
        public CCommandBar Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CCommandBar popup = new CCommandBar("");
            m_Controls.Add(popup);
            return popup;
        }
    }

    public class CToolWindows
    {
        public CToolWindows OutputWindow { get { return this; } }

        public CToolWindows OutputWindowPanes { get { return this; } }

        public COutputWindowPane Add(string Name)
        {
            return new COutputWindowPane { Name = Name };
        }
    }

    public class COutputWindowPane
    {
        public string Name { get; set; }

        public void OutputString(string Text)
        {
            foreach (string line in Text.TrimEnd('\n', '\r').Split('\n'))
                Console.WriteLine("Output [" + Name + "]: " + line.TrimEnd('\r'));
        }

        /// <summary>
        /// Does nothing here; Visual Studio brings the pane to the front of the Output window.
        /// </summary>
        public void Activate()
        {
        }
    }
}
