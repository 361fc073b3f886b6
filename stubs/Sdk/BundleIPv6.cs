// Stand-in for the IPv6 network helper: resolves the server address and gives the address family to connect with.
using System;
using System.Net;
using System.Net.Sockets;

public class BundleIPv6
{
    public void GetIPType(string serverIp, string serverPort, out string newServerIp, out AddressFamily newAddressFamily)
    {
        IPAddress[] addresses = Dns.GetHostAddresses(serverIp);
        IPAddress address = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses[0];
        newServerIp = address.ToString();
        newAddressFamily = address.AddressFamily;
    }
}
