/*
 * Frames a byte array for the serial link. Packetize splits Bytes into blocks of up to
 * MAX_PACKET_SIZE bytes, each followed by its 16-bit CRC. DePacketize reverses this, checking each
 * CRC and throwing CRCException at the first mismatch. The two static size helpers convert between
 * data and framed lengths. DePacketize also builds the text log of blocks that ToString returns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using RTU_Blue_Upgrade.Utilities;

namespace RTU_Blue_Upgrade.RVS1
{
    class Payload
    {
        // each packet of at most MAX_PACKET_SIZE bytes is followed by a 2 byte crc
        public static readonly int MAX_PACKET_SIZE = 64;

        byte[] data;
        string dataPacketsStr = "";
        public Payload()
        {
            data = new byte[0];
        }
        public Payload(byte[] data)
        {
            DePacketize(data);
        }
        public byte[] Bytes
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
        public byte[] Packetize()
        {
            // The output length comes from ToPacketSize, so an empty Bytes gives an empty array.
            byte[] packetData = new byte[ToPacketSize(data.Length)];

            int p = 0;
            int j = 0;
            UInt16 crc;
            while ((j + MAX_PACKET_SIZE) <= data.Length)
            {
                data.Skip(j).Take(MAX_PACKET_SIZE).ToArray().CopyTo(packetData, p);
                p += MAX_PACKET_SIZE;

                // The CRC covers only the 64 bytes starting at j. It is stored with BitConverter
                // in host byte order, and DePacketize reads it back the same way.
                crc = CRC.Calculate(data.Skip(j).ToArray(), MAX_PACKET_SIZE);
                System.BitConverter.GetBytes(crc).CopyTo(packetData,p);
                j += MAX_PACKET_SIZE;
                p += 2;
            }
            // A shorter last block gets its own CRC.
            if (j < data.Length)
            {
                data.Skip(j).ToArray().CopyTo(packetData, p);
                p += data.Length - j;

                crc = CRC.Calculate(data.Skip(j).ToArray(), data.Length - j);
                System.BitConverter.GetBytes(crc).CopyTo(packetData, p);
            }
            return packetData;
        }
        public void DePacketize(byte[] packetData)
        {
            int i = 0;
            int j = 0;
            data = new byte[ToDataSize(packetData.Length)];
            UInt16 crcData, crcPacket;
            dataPacketsStr = "";
            // The strict < leaves a final full 66-byte block to the tail branch below. For
            // example, 132 bytes loops once and then finishes with a 64-byte tail.
            while ((j + MAX_PACKET_SIZE + 2) < packetData.Length)
            {
                packetData.Skip(j).Take(MAX_PACKET_SIZE).ToArray().CopyTo(data, i);

                dataPacketsStr += "<pkt> " + System.BitConverter.ToString(packetData, j, MAX_PACKET_SIZE);

                crcData = CRC.Calculate(data.Skip(i).ToArray(), MAX_PACKET_SIZE);

                j += MAX_PACKET_SIZE;
                crcPacket = System.BitConverter.ToUInt16(packetData, j);

                i += MAX_PACKET_SIZE;
                j += 2;


                dataPacketsStr += " <crc>" + crcPacket.ToString("X4") + "</crc>";

                if (crcData != crcPacket)
                {
                    dataPacketsStr += "(crc error)</pkt>";
                    // On a mismatch, data keeps what was copied so far and the log ends at the bad
                    // block.
                    throw new CRCException("Corrupt packet data");
                }
                dataPacketsStr += "</pkt>";
            }
            if (j < packetData.Length)
            {
                packetData.Skip(j).Take(packetData.Length - j - 2).ToArray().CopyTo(data, i);

                dataPacketsStr += "<pkt> " + System.BitConverter.ToString(packetData, j, packetData.Length - j - 2);

                j += packetData.Length - j - 2;

                crcData = CRC.Calculate(data.Skip(i).ToArray(), data.Length - i);

                dataPacketsStr += " <crc>" + crcData.ToString("X4") + "</crc>";

                crcPacket = System.BitConverter.ToUInt16(packetData, j);

                if (crcData != crcPacket)
                {
                    dataPacketsStr += "(crc error)</pkt>";
                    throw new CRCException("Corrupt packet data");
                }
                dataPacketsStr += "</pkt>";
            }
        }
        public static int ToPacketSize(int dataSize)
        {
            // For example, 130 data bytes make blocks of 64, 64 and 2, so there are 3 CRCs and 136
            // bytes. ToDataSize(136) removes ceil(136/66) = 3 CRCs to give 130.
            int crcs = (int)Math.Ceiling((double)dataSize / MAX_PACKET_SIZE);
            return dataSize + crcs * 2;
        }
        public static int ToDataSize(int packetSize)
        {
            int crcs = (int)Math.Ceiling((double)packetSize / (MAX_PACKET_SIZE + 2));
            return packetSize - crcs * 2;
        }
        
        public override string ToString()
        {
            return "<DATA> " + dataPacketsStr + " </DATA>";
        }
    }
}
