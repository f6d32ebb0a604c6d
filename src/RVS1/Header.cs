/*
 * Builds and parses the header sent before each payload. It holds a two-byte width key, a two-byte
 * payload length, a type byte, the destination and source addresses, and a two-byte CRC over
 * everything before it. The key selects one-byte addresses in a 9-byte header or two-byte
 * addresses in an 11-byte header. Multi-byte fields use BitConvert's swapped helpers, while the
 * CRC is stored with BitConverter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RTU_Blue_Upgrade.Utilities;

namespace RTU_Blue_Upgrade.RVS1
{
    class Header
    {
        public enum AddressWidthKey : short { OneByte=1380, TwoBytes=1381 };
        public enum SlaveType : byte { RTUBlue=16 };

        /// <summary>
        /// 9 is key 2 + length 2 + type 1 + two one-byte addresses + CRC 2; widening each address
        /// by one byte gives 11.
        /// </summary>
        public static readonly int HEADER_SIZE = 9;
        public static readonly int HEADER_EXT_SIZE = 11;


        /// <summary>
        /// A new header uses this as its source, and Recv skips the source check for commands sent
        /// here.
        /// </summary>
        public const UInt16 MasterAddress = 0;
        public const UInt16 BroadcastAddress = 65534;

        protected UInt16 length;
        protected SlaveType type;
        protected UInt16 destination;
        protected UInt16 source;
        protected UInt16 crc;

        private bool isExtended;

        public Header()
        {
            type = SlaveType.RTUBlue;
            source = MasterAddress;
            isExtended = false;
        }

        public static Header FromBytes(byte[] data)
        {
            Header header = new Header();

            if (data.Length < HEADER_SIZE)
                throw new ArgumentException("Insufficient size in array");

            // The key is read first because it decides where the addresses and CRC sit. Any other
            // value throws ArgumentException, which Recv treats as a cue to resynchronise.
            AddressWidthKey key = (AddressWidthKey)(Int16)BitConvert.ToUInt16Swapped(data, 0);

            header.PayloadLength = BitConvert.ToUInt16Swapped(data, 2);
            // The type byte is cast to SlaveType without being checked against the known values.
            header.Type = data[4];

            int headerEnd;

            switch(key)
            {
                case AddressWidthKey.OneByte:
                    header.IsExtended = false;
                    headerEnd = HEADER_SIZE;

                    header.Destination = data[5];
                    header.Source = data[6];

                    break;

                case AddressWidthKey.TwoBytes:
                    header.IsExtended = true;
                    headerEnd = HEADER_EXT_SIZE;

                    header.Destination = BitConvert.ToUInt16Swapped(data, 5);
                    header.Source = BitConvert.ToUInt16Swapped(data, 7);

                    break;
                default:
                    throw new ArgumentException("Invalid Header Key", "data");
            }

            // The CRC occupies the last two header bytes and covers the bytes before it, e.g.
            // bytes 0 to 6 of a 9-byte header.
            header.crc = BitConverter.ToUInt16(data, headerEnd - 2);
            UInt16 calculatedCRC = CRC.Calculate(data, headerEnd - 2);

            if (calculatedCRC != header.crc)
                throw new ArgumentException("Checksum Error in header", "data");


            return header;
        }

        /// <summary>
        /// Layout mirrors FromBytes. In the short form each address is cut to its low byte, so
        /// destination 300 is sent as 44.
        /// </summary>
        public byte[] ToBytes()
        {

            byte[] data;

            if(isExtended)
                data = new byte[Header.HEADER_EXT_SIZE];
            else
                data = new byte[Header.HEADER_SIZE];

            BitConvert.ToBytesSwapped(length).CopyTo(data, 2);
            data[4] = (byte)type;

            if (isExtended)
            {
                BitConvert.ToBytesSwapped((UInt16)AddressWidthKey.TwoBytes).CopyTo(data, 0);
                BitConvert.ToBytesSwapped(destination).CopyTo(data, 5);
                BitConvert.ToBytesSwapped(source).CopyTo(data, 7);
            }
            else
            {
                BitConvert.ToBytesSwapped((UInt16)AddressWidthKey.OneByte).CopyTo(data, 0);
                data[5] = (byte)destination;
                data[6] = (byte)source;
            }

            // The computed CRC is kept in the field, so ToString shows the value just sent.
            crc = CRC.Calculate(data, (data.Length - 2));
            BitConverter.GetBytes(crc).CopyTo(data, data.Length - 2);

            return data;
        }

        public UInt16 PayloadLength
        {
            get { return length; }
            set { length = value; }
        }

        public byte Type
        {
            get { return (byte)type; }
            set { type = (SlaveType)value; }
        }

        public UInt16 Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        public UInt16 Source
        {
            get { return source; }
            set { source = value; }
        }

        public bool IsExtended
        {
            get { return isExtended; }
            set { isExtended = value; }
        }

        public override String ToString()
        {
            // Fixed-width padding keeps logged headers aligned in columns.
            return "<HDR> " +
                "<len> " + PayloadLength.ToString().PadRight(3) + 
                " <type> " + type.ToString().PadRight(8) +
                " <dest> " + destination.ToString().PadRight(3) + 
                " <src> " + source.ToString().PadRight(3) +
                " <ext> " + IsExtended.ToString().PadRight(6) +
                " <crc> 0x" + crc.ToString("X4") + "  </HDR>";
        }
    }
}
