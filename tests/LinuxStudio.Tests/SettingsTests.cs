/*
 * Checks the settings and remote machine dialogs: the defaults on first run, that a saved compiler
 * and path reach the new project dialog, and that Cancel discards edits. It also checks that
 * machines can be added, edited and deleted and that the edits last between openings, and that
 * About shows the assembly version. Saved settings are read back through
 * CDefaultSettingsSerializer to confirm what was stored.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LinuxStudio.Tests
{
    public class SettingsTests : TestBase
    {
        [Fact]
        public void FirstRunWithNothingSaved()
        {
            // With nothing saved, a new project is refused with a message before any dialog opens,
            // so no callback is passed.
            Exec("NewLinuxProject");
            Assert.Equal(new[] { "Please set Your Default Compiler from settings module" }, m_Messages);
            Exec("SettingsLinuxPrj", form =>
            {
                Assert.Equal("gcc", Find<ComboBox>(form, "cmbBox_Compiler").SelectedItem);
                // With no settings, gcc is preselected and the default path is empty.
                Assert.Equal("", Find<TextBox>(form, "txt_DefaultPath").Text);
                Click(form, "Cancel");
            });
        }

        [Fact]
        public void SettingsAreSavedShownAndKeptOnCancel()
        {
            Exec("SettingsLinuxPrj", Settings("g++", m_strDir));
            Exec("NewLinuxProject", form =>
            {
                Assert.Equal("g++", Find<TextBox>(form, "txt_Selected_Compiler").Text);
                Assert.Equal(m_strDir, Find<TextBox>(form, "txt_Location").Text);
                Click(form, "Cancel");
            });
            Exec("SettingsLinuxPrj", form =>
            {
                Assert.Equal("g++", Find<ComboBox>(form, "cmbBox_Compiler").SelectedItem);
                Assert.Equal(m_strDir, Find<TextBox>(form, "txt_DefaultPath").Text);
                // Switching to makefile and then cancelling must leave g++ stored, which the
                // serializer read below confirms.
                Find<ComboBox>(form, "cmbBox_Compiler").SelectedItem = "makefile";
                Click(form, "Cancel");
            });
            Assert.Equal("g++", new CDefaultSettingsSerializer().deserialize().m_DefaultSttingsList[0].m_SelectedCompiler);
            // The only directory allowed under m_strDir is one ending in settings, so neither
            // cancelled dialog created a project.
            Assert.DoesNotContain(Directory.GetDirectories(m_strDir), d => !d.EndsWith("settings"));
        }

        [Fact]
        public void RemoteMachinesAreAddedEditedDeletedAndKept()
        {
            Exec("RemoteMachineConnection", form =>
            {
                ComboBox machines = Find<ComboBox>(form, "cmboBox_SelectMachine");
                Click(form, "+");
                foreach (string strHost in new[] { "localhost", "buildbox" })
                {
                    Click(form, "Add");
                    Set(form, "txt_remoteIP", strHost);
                    Set(form, "txt_UserName", "someone");
                    Set(form, "txt_Password", "secret");
                    Click(form, "Save");
                }
                // Add then Save with empty fields yields "Enter Missing Fields" and adds no
                // machine.
                Click(form, "Add");
                Click(form, "Save");
                Click(form, "Refresh");
                // After Refresh, index 0 is localhost and index 1 is buildbox, so localhost gets
                // the real credentials and buildbox is deleted.
                machines.SelectedIndex = 0;
                Click(form, "Edit");
                Set(form, "txt_UserName", User);
                Set(form, "txt_Password", Password);
                Click(form, "Save");
                machines.SelectedIndex = 1;
                Click(form, "Delete");
                machines.SelectedIndex = 0;
                Click(form, "Connect");
            });
            // Only the first five messages are compared, leaving out anything the Connect click
            // adds.
            Assert.Equal(new[] { "Added Successfully", "Added Successfully", "Enter Missing Fields", "Updated Successfully", "Successfully Deleted" }, m_Messages.Take(5));
            Exec("RemoteMachineConnection", form =>
            {
                ComboBox machines = Find<ComboBox>(form, "cmboBox_SelectMachine");
                // Reopening shows the edits outlast the dialog: only localhost is left, with the
                // edited user name.
                Assert.Equal(new object[] { "localhost" }, machines.Items.Cast<object>());
                machines.SelectedIndex = 0;
                Assert.Equal(User, Find<TextBox>(form, "txt_UserName").Text);
                Click(form, "Connect");
            });
            // Connect uses the edited credentials, so the connection succeeds.
            Assert.Contains("Remote Machine Connection Successfull", Output);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            Assert.True(Exec("AboutLinuxStudio", form =>
            {
                // The label must show "Version " followed by the version of the assembly holding
                // Connect.
                Assert.Equal("Version " + typeof(Connect).Assembly.GetName().Version, Find<Label>(form, "lbl_Version").Text);
                Click(form, "OK");
            }));
        }
    }
}
