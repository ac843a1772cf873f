using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace InsuranceHelper.Tests
{
    static class Servers
    {
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>The business platform stand-in, started once for the test run.</summary>
    static class Platform
    {
        public static readonly string Url;
        public static readonly PlatformServer.Program Server;

        static Platform()
        {
            int port = Servers.FreePort();
            Server = new PlatformServer.Program(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform-data.json"));
            Server.Start();
            Url = "http://127.0.0.1:" + port + "/compClientService";
        }
    }

    /// <summary>The insurer portal stand-in serving its site folder, started once for the test run.</summary>
    static class Portal
    {
        public static readonly string Url;
        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
        public static readonly PortalServer.Program Server;

        static Portal()
        {
            int port = Servers.FreePort();
            Server = new PortalServer.Program(port, Folder);
            Server.Start();
            Url = "http://127.0.0.1:" + port + "/";
        }
    }
}

namespace InsuranceHelper.Tests
{
    /// <summary>A portal stand-in of a test's own, serving the replies the test writes.</summary>
    sealed class TempPortal : System.IDisposable
    {
        public readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "portal-" + System.Guid.NewGuid().ToString("N"));
        public readonly PortalServer.Program Server;
        public readonly string Host;

        public TempPortal()
        {
            int port = Servers.FreePort();
            Server = new PortalServer.Program(port, Folder);
            Server.Start();
            Host = "127.0.0.1:" + port;
        }

        public void Reply(string path, string body)
        {
            string file = System.IO.Path.Combine(Folder, path);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, body);
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
