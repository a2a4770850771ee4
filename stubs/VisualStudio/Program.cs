// The example start: does Visual Studio's part in loading the add-in, and no more. It reads the
// .AddIn file, loads the assembly, creates the class it names, calls OnConnection as at setup,
// prints the menu that the add-in made, then reads command names or captions, one a line, and
// runs each through QueryStatus and Exec.
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using EnvDTE;
using EnvDTE80;
using Extensibility;

namespace VisualStudio
{
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string strAddInFile = Path.GetFullPath(args.Length > 0 ? args[0] : "LinuxStudio.AddIn");
            XmlDocument doc = new XmlDocument();
            doc.Load(strAddInFile);
            string strAssembly = doc.GetElementsByTagName("Assembly")[0].InnerText;
            string strClass = doc.GetElementsByTagName("FullClassName")[0].InnerText;
            string strAddInFolder = Path.GetDirectoryName(strAddInFile);
            // The add-in's own dependencies are found beside it, whatever version they ask for.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string strDependency = Path.Combine(strAddInFolder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(strDependency) ? Assembly.LoadFrom(strDependency) : null;
            };
            object addIn = Assembly.LoadFrom(Path.Combine(strAddInFolder, strAssembly)).CreateInstance(strClass);

            CDTE dte = new CDTE();
            Array custom = new object[0];
            ((IDTExtensibility2)addIn).OnConnection(CStandIn.Make<DTE2>(dte), ext_ConnectMode.ext_cm_UISetup, CStandIn.Make<AddIn>(new CAddIn { ProgID = strClass }), ref custom);
            foreach (CCommandBar menu in dte.MenuBar.m_Controls)
            {
                Console.WriteLine("Menu " + menu.Caption + ":");
                foreach (CCommand command in menu.m_Controls)
                    Console.WriteLine("    " + command.ButtonText + "    (" + command.Name + ")");
            }

            IDTCommandTarget target = (IDTCommandTarget)addIn;
            string strLine;
            while ((strLine = Console.ReadLine()) != null)
            {
                strLine = strLine.Trim();
                if (strLine == "")
                    continue;
                CCommand found = dte.Commands.m_Commands.Find(c => c.ButtonText == strLine || c.Name == strLine || c.Name == strClass + "." + strLine);
                string strName = found != null ? found.Name : strLine;
                vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
                object text = null, variantIn = null, variantOut = null;
                bool handled = false;
                try
                {
                    target.QueryStatus(strName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
                    target.Exec(strName, vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
                    Console.WriteLine(strName + ": " + (handled ? "done" : "not handled") + " (status " + status + ")");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(strName + ": error: " + ex);
                }
            }
            ((IDTExtensibility2)addIn).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }
    }
}
