/*
 * Takes adapters from NetworkInterface.GetAllNetworkInterfaces in enumeration order. The address
 * is formatted with PhysicalAddress.ToString, which gives hex digits without separators, for
 * example 001A2B3C4D5E.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace MIROVIA.CalriNex.QuickPass
{
    public class computer
    {
        /// <summary>
        /// 第一个非回环网卡的MAC地址，没有时为空字符串。
        /// </summary>
        public string GetMacAddress()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return adapter == null ? "" : adapter.GetPhysicalAddress().ToString();
        }
    }
}
