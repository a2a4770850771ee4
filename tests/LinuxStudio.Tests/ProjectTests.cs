/*
 * Covers creating, reopening and folder-opening projects through the command dispatcher, and
 * checks the project state each leaves in GlobalSection. Dialogs are driven by callbacks that set
 * text boxes and click buttons. Each test then compares the recorded messages, the Output pane
 * text and the files on disk.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LinuxStudio.Tests
{
    public class ProjectTests : TestBase
    {
        [Fact]
        public void NewProjectMakesFolderFileAndSolution()
        {
            string strProject = NewProject("gcc", "demo");
            Assert.Contains("New C++ Project created Successfully", m_Messages);
            Assert.True(File.Exists(Path.Combine(strProject, "demo.c")));
            Assert.Contains("demo.c = demo.c", File.ReadAllText(Path.Combine(strProject, "demo.sln")));
            Assert.Contains("Solution Explorer:     demo.c", Output);
            Assert.Contains("Output [Linux Studio]: Successfully Loaded", Output);
            // Creating a project also makes it the current one in GlobalSection.
            Assert.Equal(strProject, GlobalSection.ProjectLocation);
            // The same name again reuses the project and keeps its code.
            File.WriteAllText(Path.Combine(strProject, "demo.c"), "int main() { return 0; }\n");
            Exec("NewLinuxProject", form => { Set(form, "txt_ProjectName", "demo"); Click(form, "OK"); });
            Assert.Equal("int main() { return 0; }\n", File.ReadAllText(Path.Combine(strProject, "demo.c")));
        }

        [Fact]
        public void NewProjectWithoutNameAsksForItAndCancelMakesNothing()
        {
            Exec("SettingsLinuxPrj", Settings("g++", m_strDir));
            Exec("NewLinuxProject", form =>
            {
                // A name made only of spaces counts as empty, so OK shows "Enter Project Name "
                // and the same form takes the next name.
                Set(form, "txt_ProjectName", "  ");
                Click(form, "OK");
                Set(form, "txt_ProjectName", "demo");
                // Cancel after a valid name must still create no folder and leave
                // m_ProjectCreatedOrNot false.
                Click(form, "Cancel");
            });
            Assert.Equal(new[] { "Enter Project Name " }, m_Messages);
            Assert.False(Directory.Exists(Path.Combine(m_strDir, "demo")));
            Assert.False(GlobalSection.m_ProjectCreatedOrNot);
        }

        [Fact]
        public void OpenLinuxProjectLoadsTheSolution()
        {
            string strProject = NewProject("g++", "opened");
            // Clearing both globals makes the asserts below prove that opening the .sln restores
            // them.
            GlobalSection.ProjectLocation = GlobalSection.ProjectName = null;
            Exec("OpenLinuxProject", PickFile(Path.Combine(strProject, "opened.sln")));
            Assert.Equal("opened", GlobalSection.ProjectName);
            Assert.Equal(strProject, GlobalSection.ProjectLocation);
            // EndsWith checks that loading lists the source in Solution Explorer and reports
            // success as the last output; carriage returns are stripped so line ends compare the
            // same.
            Assert.EndsWith("Solution Explorer:     opened.cpp\n" + "Output [Linux Studio]: Successfully Loaded\n", Output.Replace("\r", ""));
        }

        [Fact]
        public void OpenFolderMakesASolutionOfItsSources()
        {
            string strFolder = Directory.CreateDirectory(Path.Combine(m_strDir, "two")).FullName;
            File.WriteAllText(Path.Combine(strFolder, "main.c"), "");
            Directory.CreateDirectory(Path.Combine(strFolder, "lib"));
            File.WriteAllText(Path.Combine(strFolder, "lib", "util.c"), "");
            Exec("OpenLinuxProjectFolder", PickFolder(strFolder));
            string strSolution = File.ReadAllText(Path.Combine(strFolder, "two.sln"));
            Assert.Contains("main.c = main.c", strSolution);
            Assert.Contains("lib\\util.c = lib\\util.c", strSolution);
            Assert.Equal("two", GlobalSection.ProjectName);
            Assert.True(GlobalSection.m_ProjectCreatedOrNot);
        }

        [Fact]
        public void UnknownCommandIsLeftUnhandled()
        {
            // Exec returns false for a command name it does not handle and true for one it does.
            Assert.False(Exec("Build"));
            Assert.True(Exec("AboutLinuxStudio", form => Click(form, "OK")));
        }
    }
}
