using System.Linq;
using System.Net.NetworkInformation;

namespace DocumentManagerCommon
{
    public static class Utilities
    {
        /// <summary>
        /// The physical address of the first network interface that has one, loopback aside.
        /// </summary>
        public static string GetMacAddress()
        {
            return (from n in NetworkInterface.GetAllNetworkInterfaces()
                    where n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    let address = n.GetPhysicalAddress().ToString()
                    where address.Length > 0 && address.Any(c => c != '0')
                    select address).FirstOrDefault() ?? string.Empty;
        }
    }
}
