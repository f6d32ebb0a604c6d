/*
 * Converts 16- and 32-bit values to and from most-significant-byte-first arrays on any host byte
 * order, by pairing BitConverter with IPAddress's swappers. For example, 0x1234 becomes 12 34, and
 * reading 12 34 gives 0x1234.
 */
using System;
using System.Text;
using System.Net;

namespace RTU_Blue_Upgrade.Utilities
{
    class BitConvert
    {
        public static byte[] ToBytesSwapped(UInt16 value)
        {
            return BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int16)value));
        }
        public static byte[] ToBytesSwapped(UInt32 value)
        {
            return BitConverter.GetBytes(IPAddress.NetworkToHostOrder((Int32)value));
        }
        public static UInt16 ToUInt16Swapped(byte[] arr, int startIndex)
        {
            return (UInt16)System.Net.IPAddress.HostToNetworkOrder(BitConverter.ToInt16(arr, startIndex));
        }
        public static UInt32 ToUInt32Swapped(byte[] arr, int startIndex)
        {
            return (UInt32)System.Net.IPAddress.HostToNetworkOrder(BitConverter.ToInt32(arr, startIndex));
        }
    }
}
