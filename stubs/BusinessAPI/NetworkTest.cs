// Stand-in for the network verification service: reads this machine's network interfaces and
// asks the resolver for the server's name.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace NoahNetworkVerification
{
    public class NetworkTest
    {
        private NetworkInterface[] _interfaces = new NetworkInterface[0];

        public void GetNetworkInfoforClient()
        {
            _interfaces = NetworkInterface.GetAllNetworkInterfaces();
        }

        /// <summary>
        /// True when an interface other than loopback is up.
        /// </summary>
        public bool isAnyNetworkAvailable()
        {
            return _interfaces.Any(i => i.OperationalStatus == OperationalStatus.Up
                                     && i.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        /// <summary>
        /// True when the name resolves to an address.
        /// </summary>
        public bool IsNoahServerConnectable(string serverName)
        {
            try
            {
                return Dns.GetHostAddresses(serverName).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
