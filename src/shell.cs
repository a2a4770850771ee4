using LinuxStudio;
using Renci.SshNet;

namespace shell
{
    /// <summary>
    /// Runs a command in a remote folder and returns what it prints, errors included; "" means
    /// it printed nothing.
    /// </summary>
    public class SShCompileCommand
    {
        public static string RunExample(string host, string user, string password, string folder, string command)
        {
            using (SshClient client = new SshClient(host, user, password))
            {
                client.Connect();
                SshCommand cmd = client.RunCommand("cd " + CLinuxStudioManager.ShellQuote(folder) + " && " + command);
                return cmd.Result + cmd.Error;
            }
        }
    }

    /// <summary>
    /// Runs the program built in a remote folder: a.out, or with makefile the program that the
    /// Makefile builds, named after the solution and so after the folder.
    /// </summary>
    public class SShRunCommand
    {
        public static string RunExample(string host, string user, string password, string folder, bool makefile)
        {
            string program = makefile ? folder.Substring(folder.LastIndexOf('/') + 1) : "a.out";
            return SShCompileCommand.RunExample(host, user, password, folder, "./" + CLinuxStudioManager.ShellQuote(program));
        }
    }
}
