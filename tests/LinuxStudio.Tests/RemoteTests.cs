/*
 * Runs the remote side of the studio against a real login: connecting, compiling with gcc and g++,
 * running, and browsing and downloading a project from the server. Each test uses a random project
 * name in m_strName, which the browsing test also finds as a directory on the server. Mouse raises
 * ListBox mouse handlers by reflection, so the dialog can be driven without real input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LinuxStudio.Tests
{
    public class RemoteTests : TestBase
    {
        private readonly string m_strName = "p" + Guid.NewGuid().ToString("N").Substring(0, 6);

        [Fact]
        public void ConnectWithNoMachinePickedOrWrongPasswordStaysNotConnected()
        {
            // Clicking Connect with no machine chosen must write nothing about a connection to
            // Output.
            Exec("RemoteMachineConnection", form => Click(form, "Connect"));
            Assert.DoesNotContain("Remote Machine Connection", Output);
            ConnectTo("wrong");
            // A wrong password must show the remote denial text and leave m_Connected false.
            Assert.Contains("Permission denied (password).", Output);
            Assert.False(GlobalSection.m_Connected);
        }

        [Fact]
        public void CompileShowsErrorsThenSucceedsAndRunShowsOutput()
        {
            string strProject = NewProject("gcc", m_strName);
            ConnectTo(Password);
            Assert.True(GlobalSection.m_Connected);
            File.WriteAllText(Path.Combine(strProject, m_strName + ".c"), "int main( { }\n");
            Exec("CompileLinuxPrj");
            Assert.Contains(m_strName + ".c:1:", Output);
            Assert.Contains("error", Output);
            // Two lines in one printf check that each line of program output gets its own prefix.
            File.WriteAllText(Path.Combine(strProject, m_strName + ".c"), "#include <stdio.h>\nint main() { printf(\"hello\\nfrom gcc\\n\"); return 0; }\n");
            Exec("CompileLinuxPrj");
            Assert.Contains("Output [Linux Studio]: Compilation Completed Successfully", Output);
            Exec("RunLinuxPrj");
            Assert.Contains("Output [Linux Studio]: hello\nOutput [Linux Studio]: from gcc", Output.Replace("\r", ""));
        }

        [Fact]
        public void CompileAndRunWithGxxInAFolderWithADot()
        {
            // The project sits under a folder named v1.0, so its path holds a dot besides the one
            // in the file extension.
            string strProject = NewProject("g++", m_strName, Path.Combine(m_strDir, "v1.0"));
            File.WriteAllText(Path.Combine(strProject, m_strName + ".cpp"), "#include <iostream>\nint main() { std::cout << \"hello from g++\" << std::endl; }\n");
            ConnectTo(Password);
            Exec("CompileLinuxPrj");
            Exec("RunLinuxPrj");
            Assert.Contains("Output [Linux Studio]: Compilation Completed Successfully", Output);
            Assert.Contains("Output [Linux Studio]: hello from g++", Output);
        }

        [Fact]
        public void CommandsNeedAProjectAndAConnection()
        {
            Exec("CompileLinuxPrj");
            Exec("RunLinuxPrj");
            NewProject("gcc", m_strName);
            Exec("CompileLinuxPrj");
            Exec("RunLinuxPrj");
            Exec("OpenLinuxProjectFromServer");
            // Six messages in order: compile and run without a project ask for one, then with a
            // project compile asks for a connection, and run and opening from the server use a
            // second wording.
            Assert.Equal(new[] { "Please Create or Open a Project", "Please Create or Open a Project", "New C++ Project created Successfully",
                "Please Establish a Remote Connection", "Please Establish a connection to any remote machine", "Please Establish a connection to any remote machine" }, m_Messages);
        }

        [Fact]
        public void OpenProjectFromServerBrowsesAndDownloads()
        {
            ConnectTo(Password);
            // Cancelling the browser must not set a project.
            Exec("OpenLinuxProjectFromServer", form => Click(form, "Cancel"));
            Assert.False(GlobalSection.m_ProjectCreatedOrNot);
            NewProject("gcc", m_strName);
            // The project is compiled before browsing, and the browse below expects its folder on
            // the server holding the .c and .sln files.
            Exec("CompileLinuxPrj");
            string strDownloads = Path.Combine(m_strDir, "downloads");
            Exec("OpenLinuxProjectFromServer", form =>
            {
                ListBox list = Find<ListBox>(form, "lstbox_Directory");
                list.SelectedItem = m_strName;
                Mouse(list, "OnMouseDoubleClick");
                // The items are sorted so the check does not depend on the listing order.
                Assert.Equal(new[] { m_strName + ".c", m_strName + ".sln" }, list.Items.Cast<string>().OrderBy(s => s));
                // Back returns to the parent listing so the folder can be selected again; this
                // time a single click picks it for download instead of opening it.
                Click(form, "Back");
                list.SelectedItem = m_strName;
                Mouse(list, "OnMouseClick");
                Set(form, "txt_DownloadDirectory", strDownloads);
                Click(form, "OK");
            });
            // Downloading places the project in a subfolder named after it under the chosen
            // directory and makes that the current project.
            Assert.Equal(Path.Combine(strDownloads, m_strName), GlobalSection.ProjectLocation);
            Assert.True(File.Exists(Path.Combine(strDownloads, m_strName, m_strName + ".c")));
            Assert.EndsWith("Output [Linux Studio]: Successfully Loaded\n", Output.Replace("\r", ""));
        }

        /// <summary>
        /// Invokes Control's protected handler by name, e.g. OnMouseClick, with a one-click
        /// left-button MouseEventArgs at point 1,1, which raises the same event a real click would.
        /// </summary>
        private static void Mouse(ListBox list, string strEvent)
        {
            typeof(Control).GetMethod(strEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }
    }
}
