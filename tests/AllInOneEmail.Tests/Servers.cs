/*
 * Starts a helper process, either the python search stub or microsocks, on a loopback port chosen
 * by FreePort, and blocks until a TCP connection to that port succeeds. Dispose ends the process
 * and waits for it to exit. Root is the nearest folder above the test binaries that holds a stubs
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AllInOneEmail.Tests
{
    /// <summary>
    /// A loopback server started for a test: the search stand-in or microsocks, on a free port.
    /// </summary>
    sealed class Server : IDisposable
    {
        public static readonly string Root = FindRoot();
        readonly Process process;
        public int Port { get; }

        Server(string file, string args, int port)
        {
            Port = port;
            process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
            // Tries up to 100 connections with 100 ms sleeps, so a server not accepting within
            // about ten seconds raises TimeoutException.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException($"{file} did not start");
        }

        public static Server Search()
        {
            int port = FreePort();
            return new Server("python3", $"\"{Path.Combine(Root, "stubs", "search-engine", "server.py")}\" {port}", port);
        }

        public static Server Socks(string user = "tester", string pass = "secret")
        {
            int port = FreePort();
            return new Server("microsocks", $"-i 127.0.0.1 -p {port} -u {user} -P {pass}", port);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Binding port 0 makes the OS assign an unused port, which is read back before the
            // listener releases it.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
            return dir.FullName;
        }

        public void Dispose()
        {
            // Kills the process only if it is still running.
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
