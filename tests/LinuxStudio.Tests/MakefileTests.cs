/*
 * Exercises the makefile flow end to end: two C sources are written into a fresh folder, which is
 * opened as a project under the makefile setting, and a Makefile is generated, then compiled and
 * run over a remote connection. A second test checks the guard messages in order: no project, the
 * wrong compiler setting, and the replace prompt, whose "No" answer must leave an existing
 * makefile untouched.
 */
using System;
using System.IO;
using Xunit;

namespace LinuxStudio.Tests
{
    public class MakefileTests : TestBase
    {
        [Fact]
        public void MakefileIsWrittenThenBuiltAndRunRemotely()
        {
            // A random six-hex-digit suffix gives each run its own folder and target name, so the
            // target line checked below is unique, e.g. "m3f9a1c: $(OBJECTS)".
            string strName = "m" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string strFolder = Directory.CreateDirectory(Path.Combine(m_strDir, strName)).FullName;
            File.WriteAllText(Path.Combine(strFolder, "main.c"), "#include <stdio.h>\nint twice(int);\nint main() { printf(\"twice 21 is %d\\n\", twice(21)); return 0; }\n");
            File.WriteAllText(Path.Combine(strFolder, "twice.c"), "int twice(int n) { return 2 * n; }\n");
            Exec("SettingsLinuxPrj", Settings("makefile", m_strDir));
            Exec("OpenLinuxProjectFolder", PickFolder(strFolder));
            Exec("MakeFile");
            Assert.Contains("Makefile created Successfully", m_Messages);
            Assert.Contains(strName + ": $(OBJECTS)", File.ReadAllText(Path.Combine(strFolder, "Makefile")));
            ConnectTo(Password);
            Exec("CompileLinuxPrj");
            // The build goes through the generated Makefile, so each source is compiled to its own
            // object file; main.c to main.o is one such step.
            Assert.Contains("Output [Linux Studio]: gcc -g -c main.c -o main.o", Output);
            Exec("RunLinuxPrj");
            // The program only prints correctly if twice.c was compiled and linked too, since 2 *
            // 21 gives 42.
            Assert.Contains("Output [Linux Studio]: twice 21 is 42", Output);
        }

        [Fact]
        public void MakefileNeedsAProjectAndTheMakefileSettingAndAsksBeforeReplacing()
        {
            Exec("SettingsLinuxPrj", Settings("gcc", m_strDir));
            Exec("MakeFile");
            string strProject = NewProject("gcc", "mk");
            Exec("MakeFile");
            Exec("SettingsLinuxPrj", Settings("makefile", m_strDir));
            File.WriteAllText(Path.Combine(strProject, "makefile"), "kept");
            // Set before MakeFile so the replace prompt gets "No"; the existing makefile must then
            // still read "kept".
            m_strAnswer = "No";
            Exec("MakeFile");
            Assert.Equal("kept", File.ReadAllText(Path.Combine(strProject, "makefile")));
            // The order is fixed: the first MakeFile has no project, the second has a gcc project
            // but not the makefile setting, and the third reaches the prompt.
            Assert.Equal(new[] { "Please Create or Open a Project", "New C++ Project created Successfully",
                "Please change the makefile property in settings Dialog", "Do you want to create makefile Once again ?" }, m_Messages);
        }
    }
}
