using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace cyraRo.Misc
{
    /// <summary>
    /// The signed-in user's machine: name, host and addresses, read once when created.
    /// </summary>
    public class UserEntity
    {
        public string User_Name { get; set; }
        public string User_Host { get; set; }
        public string User_Ipv4 { get; set; }
        public string User_Ipv6 { get; set; }
        public string User_Mac { get; set; }
        public string Local_Ip { get; set; }

        public UserEntity()
        {
            User_Name = Environment.UserName;
            User_Host = Dns.GetHostName();
            IPAddress[] addresses = new IPAddress[0];
            try
            {
                addresses = Dns.GetHostAddresses(User_Host);
            }
            catch (SocketException)
            {
            }
            User_Ipv4 = addresses.FirstOrDefault(r => r.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(r))?.ToString() ?? IPAddress.Loopback.ToString();
            User_Ipv6 = addresses.FirstOrDefault(r => r.AddressFamily == AddressFamily.InterNetworkV6)?.ToString() ?? string.Empty;
            Local_Ip = User_Ipv4;
            User_Mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(r => r.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(r => r.GetPhysicalAddress().ToString())
                .FirstOrDefault(r => r.Length > 0) ?? string.Empty;
        }
    }
}
