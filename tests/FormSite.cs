using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElviTec.Tests
{
    /// <summary>
    /// Runs the stand-in form-guide site (stubs/formsite.py) on a free local port. The program
    /// reaches it through the default web proxy, as http_proxy sets it for the program.
    /// </summary>
    public sealed class FormSite : IDisposable
    {
        public const string COLLECTION = "form site";

        private Process mProcess;

        public int Port { get; private set; }

        public FormSite() : this(Path.Combine(RepositoryFolder, "stubs", "sample_data.json"))
        {
        }

        internal FormSite(string dataFile)
        {
            Port = FreePort();
            var info = new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} \"{2}\"",
                Path.Combine(RepositoryFolder, "stubs", "formsite.py"), Port, dataFile));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            mProcess = Process.Start(info);
            // Its request log is drained unread.
            mProcess.BeginErrorReadLine();
            string line = mProcess.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening"))
            {
                throw new InvalidOperationException("The stand-in site did not start: " + line);
            }
        }

        public static string RepositoryFolder
        {
            get
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(folder, "stubs", "formsite.py")))
                {
                    folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
                }
                return folder;
            }
        }

        /// <summary>
        /// Points every WebClient of this process at the given local port.
        /// </summary>
        public static void UseProxy(int port)
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        /// <summary>
        /// A port that nothing listens on once this returns.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!mProcess.HasExited)
            {
                mProcess.Kill();
            }
            mProcess.WaitForExit();
        }
    }

    [CollectionDefinition(FormSite.COLLECTION)]
    public class FormSiteCollection : ICollectionFixture<FormSite>
    {
    }
}
