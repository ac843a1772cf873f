using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace InsuranceHelper.Tests
{
    /// <summary>The business platform stand-in, started once for the test run.</summary>
    static class Platform
    {
        public static readonly string Url;
        public static readonly PlatformServer.Program Server;

        static Platform()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Server = new PlatformServer.Program(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform-data.json"));
            Server.Start();
            Url = "http://127.0.0.1:" + port + "/compClientService";
        }
    }
}
