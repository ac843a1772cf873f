using System;
using System.Net.Sockets;

namespace InsuranceHelper
{
    /// <summary>
    /// Tells whether a server can be reached before anything is sent to it.
    /// </summary>
    public class NetworkUtil
    {
        private static readonly NetworkUtil instance = new NetworkUtil();

        public static NetworkUtil getInstance()
        {
            return instance;
        }

        /// <summary>
        /// True when a connection to the host and port of the address opens within three seconds.
        /// </summary>
        public bool IsInternetAlive(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(uri.Host, uri.Port).Wait(3000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
