using System;
using System.IO;
using System.Text;
using LinuxStudio;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace sharpSshTest.sharpssh_samples
{
    /// <summary>
    /// Logs in to the remote machine and tells how it went.
    /// </summary>
    public class SshShellTest
    {
        public static string RunExample(string host, string user, string password)
        {
            try
            {
                using (SshClient client = new SshClient(host, user, password))
                {
                    client.Connect();
                    return "Remote Machine Connection Successfull: " + user + "@" + host;
                }
            }
            catch (Exception ex)
            {
                return "Remote Machine Connection Failed: " + ex.Message;
            }
        }
    }

    /// <summary>
    /// Returns the remote login folder, such as /home/dev.
    /// </summary>
    public class SshExpectTest
    {
        public static string RunExample(string host, string user, string password)
        {
            using (SshClient client = new SshClient(host, user, password))
            {
                client.Connect();
                return client.RunCommand("pwd").Result.Trim();
            }
        }
    }

    /// <summary>
    /// Returns the transcript of an interactive shell in which folder ("" for the login folder) is
    /// entered and ls is typed, listing one name a line, up to the prompt that follows.
    /// </summary>
    public class SshChangeDirectory
    {
        public static string RunExample(string host, string user, string password, string folder)
        {
            TimeSpan timeout = TimeSpan.FromSeconds(20);
            StringBuilder transcript = new StringBuilder();
            using (SshClient client = new SshClient(host, user, password))
            {
                client.Connect();
                using (ShellStream stream = client.CreateShellStream("dumb", 80, 24, 0, 0, 4096))
                {
                    transcript.Append(stream.Expect("$ ", timeout));
                    if (folder != "")
                    {
                        stream.WriteLine("cd " + CLinuxStudioManager.ShellQuote(folder));
                        transcript.Append(stream.Expect("$ ", timeout));
                    }
                    stream.WriteLine("alias ls='ls -1'");
                    transcript.Append(stream.Expect("$ ", timeout));
                    stream.WriteLine("ls");
                    transcript.Append(stream.Expect("$ ", timeout));
                }
            }
            return transcript.ToString();
        }
    }

    /// <summary>
    /// Copies a project folder over SFTP: with upload, the local folder's files and subfolders
    /// into the remote folder; else the remote folder into a folder of its name inside local.
    /// </summary>
    public class SshFileTransferTest
    {
        public static bool RunExample(string host, string user, string password, bool upload, string local, string remote)
        {
            using (SftpClient client = new SftpClient(host, user, password))
            {
                client.Connect();
                if (upload)
                    Upload(client, local, remote);
                else
                    Download(client, remote, Path.Combine(local, remote.Substring(remote.LastIndexOf('/') + 1)));
            }
            return true;
        }

        private static void Upload(SftpClient client, string local, string remote)
        {
            if (!client.Exists(remote))
                client.CreateDirectory(remote);
            foreach (string file in Directory.GetFiles(local))
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    client.UploadFile(stream, remote + "/" + Path.GetFileName(file), true);
                }
            }
            foreach (string dir in Directory.GetDirectories(local))
                Upload(client, dir, remote + "/" + Path.GetFileName(dir));
        }

        private static void Download(SftpClient client, string remote, string local)
        {
            Directory.CreateDirectory(local);
            foreach (ISftpFile entry in client.ListDirectory(remote))
            {
                string target = Path.Combine(local, entry.Name);
                if (entry.IsDirectory && entry.Name != "." && entry.Name != "..")
                    Download(client, entry.FullName, target);
                else if (entry.IsRegularFile)
                {
                    using (FileStream stream = File.Create(target))
                    {
                        client.DownloadFile(entry.FullName, stream);
                    }
                }
            }
        }
    }
}
