using System;
using System.Net.NetworkInformation;

namespace UserPC
{
    public class PCID
    {
        /// <summary>
        /// The MAC address of the first non-loopback network interface that has one, else the machine name.
        /// </summary>
        public override string ToString()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && mac.Length > 0)
                {
                    return Convert.ToHexString(mac);
                }
            }
            return Environment.MachineName;
        }
    }
}
