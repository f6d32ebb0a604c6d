/*
 * Each class builds one RVS1 request. Its constructor fills payload.Bytes with a two-letter ASCII
 * mnemonic, adds binary arguments for some commands, and sets IsExtended. Overrides of
 * ResponseString turn responsePayload.Bytes into display text. All 16- and 32-bit fields go
 * through the BitConvert swapped helpers, so they travel most significant byte first. Fixed-format
 * decoders return an empty string when the reply length is not the expected one. List decoders
 * walk fixed-size records after byte 0. Temperatures in °F arrive as tenths of a degree offset by
 * 2000.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace RTU_Blue_Upgrade.RVS1.Commands
{
    class ID : Command
    {
        public ID()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("ID");
            IsExtended = false;
        }

        /// <summary>
        /// True when the base class's response text contains "RTUB", so the result depends on how
        /// ResponseString renders a plain ID reply.
        /// </summary>
        public bool ResponseIsRtuBlue()
        {
            return ResponseString().Contains("RTUB");
        }
    }
    class ID2 : Command
    {
        /// <summary>
        /// Sends the same "ID" mnemonic as ID but with IsExtended set. A 2-byte reply is read as a
        /// big-endian address, e.g. 0x00 0x05 gives "Address: 5", and any other length gives an
        /// empty string.
        /// </summary>
        public ID2()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("ID");
            IsExtended = true;
        }
        public override string ResponseString()
        {
            string str = "";
            if (responsePayload.Bytes.Length == 2)
            {                
                str += "Address: " + Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, 0);
            }
            return str;
        }
    }
    class RelayWrite : Command
    {
        /// <summary>
        /// Bit 0 of opts selects channel 1 and bit 1 selects channel 2. The string concatenation
        /// appends opts as decimal text, so both channels on sends the ASCII characters "RW3", not
        /// a raw byte 0x03.
        /// </summary>
        public RelayWrite(bool CH1, bool CH2)
        {
            byte opts = 0;

            if (CH1) opts |= 0x01;
            if (CH2) opts |= 0x02;

            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("RW" + opts);
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            // Only a 3-byte reply is decoded, and only its third byte, which uses the same bit
            // layout as the request.
            if (responsePayload.Bytes.Length == 3)
            {
                str += "1:";
                if ((responsePayload.Bytes[2] & 0x01) == 0x01)
                    str += "ON";
                else
                    str += "OFF";

                str += " 2:";
                if ((responsePayload.Bytes[2] & 0x02) == 0x02)
                    str += "ON";
                else
                    str += "OFF";
            }
            return str;
        }
    }
    class Reset : Command
    {
        public Reset()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("RS");
            IsExtended = false;
        }
    }
    class SendChNum : Command
    {
        public SendChNum()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("SN");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            // Byte 0 is an LE count and bytes 1-2 are a big-endian sensor count, e.g. 02 00 0C
            // prints "LE:2 Sensors:12".
            if (responsePayload.Bytes.Length == 3)
            {
                UInt16 num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, 1);
                str += "LE:" + responsePayload.Bytes[0];
                str += " Sensors:" + num;
            }
            return str;
        }
    }
    class SendDigitals : Command
    {
        public SendDigitals()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("SD");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            // Byte 1 carries four flags: 0x01 is channel 1 state, 0x02 its cos flag, 0x04 channel
            // 2 state and 0x08 its cos flag. For example, 0x05 prints "CH1:ON,cos:0
            // CH2:ON,cos:0".
            if (responsePayload.Bytes.Length == 2)
            {
                str += "CH1:";
                if ((responsePayload.Bytes[1] & 0x01) == 0x01)
                    str += "ON";
                else
                    str += "OFF";
                str += ",cos:";
                if ((responsePayload.Bytes[1] & 0x02) == 0x02)
                    str += "1";
                else
                    str += "0";

                str += "  CH2:";
                if ((responsePayload.Bytes[1] & 0x04) == 0x04)
                    str += "ON";
                else
                    str += "OFF";
                str += ",cos:";
                if ((responsePayload.Bytes[1] & 0x08) == 0x08)
                    str += "1";
                else
                    str += "0";
            }
            return str;
        }
    }
    class SendHumidities : Command
    {
        public SendHumidities()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("SH");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            UInt16 num;
            // Byte 0 is skipped and the rest must come in whole 6-byte records: two id bytes, a
            // big-endian temperature and a big-endian humidity in tenths. A trailing partial
            // record would read past the array and throw. Raw 2725 gives (2725-2000)/10 = 72.5°F,
            // and raw 455 gives 45.5%.
            for (int i = 1; i < responsePayload.Bytes.Length; i += 6)
                {
                    str += "[" + responsePayload.Bytes[i + 0].ToString("000");
                    str += "," + responsePayload.Bytes[i + 1].ToString("000");
                    str += "]_";
                    num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 2);
                    str += (((float)num - 2000) / 10).ToString("0.0°F");
                    str += ",";
                    num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 4);
                    str += ((float)num / 10).ToString("0.0");
                    str += "% ";
                }
            return str;
        }
    }
    class SendPressureAnalogs : Command
    {
        public SendPressureAnalogs()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("SG");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            // Byte 0 is ignored. It is followed by a big-endian pressure in hundredths of inH2O
            // offset by 2000 (raw 2150 gives 1.5) and a temperature in tenths offset by 2000.
            if (responsePayload.Bytes.Length == 5)
            {
                UInt16 num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, 1);
                str += (((float)num - 2000) / 100).ToString("0.0");
                str += "inH2O ";
                num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, 3);
                str += (((float)num - 2000) / 10).ToString("0.0°F");
            }
            return str;
        }
    }
    class SendPressures : Command
    {
        public SendPressures()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("SP");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            UInt16 num;
            // Uses the same 6-byte record walk as SendHumidities, but the second value is a
            // pressure in hundredths of inH2O offset by 2000.
            for (int i = 1; i < responsePayload.Bytes.Length; i += 6)
            {
                str += "[" + responsePayload.Bytes[i + 0].ToString("000");
                str += "," + responsePayload.Bytes[i + 1].ToString("000");
                str += "]_";
                num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 2);
                str += (((float)num - 2000) / 10).ToString("0.0°F");
                str += ",";
                num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 4);
                str += (((float)num - 2000) / 100).ToString("0.0");
                str += "inH2O ";
            }
            return str;
        }
    }
    class SendSerial : Command
    {
        public SendSerial(UInt16 index)
        {
            payload.Bytes = new byte[4];
            System.Text.Encoding.ASCII.GetBytes("TN").CopyTo(payload.Bytes, 0);
            Utilities.BitConvert.ToBytesSwapped(index).CopyTo(payload.Bytes, 2);
            IsExtended = false;
        }
        /// <summary>
        /// Hold the cable and sensor numbers of the last record that ResponseString decoded. They
        /// stay 0xFF until it has run over at least one record, and CableNum and SensorNum read
        /// them back.
        /// </summary>
        private byte cableNum = 0xFF;
        private byte sensorNum = 0xFF;
        public override string ResponseString()
        {
            string str = "";
            // Walks 16-byte records from index 0, and the key + 15 bound drops a trailing partial
            // record. Byte 0, bytes 6 down to 1 and byte 7 are printed as hex, byte 8 is the LE
            // number, and bytes 9 and 10 are the cable and sensor.
            for (int key = 0; key + 15 < responsePayload.Bytes.Length; key += 16)
            {
                cableNum = responsePayload.Bytes[key + 9];
                sensorNum = responsePayload.Bytes[key + 10];
                UInt16 num;
                str += "_[" + cableNum.ToString().PadLeft(3, '_') + "," + sensorNum.ToString().PadLeft(3, '_') + "]_";
                // Bytes 11-12, read big-endian with the top two bits masked off, form a 14-bit
                // temperature in tenths offset by 2000. For example, 0x4B 0x00 gives 0x0B00 =
                // 2816, and 281.6 - 200 = 81.6°F.
                num = (UInt16)(((responsePayload.Bytes[key + 11] << 8) | responsePayload.Bytes[key + 12]) & 0x3FFF);
                str += ((float)((double)num / 10 - 200.0)).ToString("0.0°F");
                str += ",";
                // The two bits masked off above become bits 8-9 of a 10-bit humidity whose low
                // byte is byte 15. With byte 11 = 0x4B and byte 15 = 44, the value is (1 << 8) +
                // 44 = 300, printed as 30.0%.
                num = (UInt16)((((responsePayload.Bytes[key + 11] & 0xC0) >> 6) << 8) + responsePayload.Bytes[key + 15]);
                str += ((float)num / 10).ToString("0.0").PadLeft(4, '_');
                str += "%";

                str += "___LE#" + responsePayload.Bytes[key + 8].ToString();
                str += "_(";
                str += responsePayload.Bytes[key + 0].ToString("X2") + "_";
                for (int j = 6; j > 0; j--)
                    str += responsePayload.Bytes[key + j].ToString("X2");
                str += "_" + responsePayload.Bytes[key + 7].ToString("X2");
                str += ") ";
            }
            return str;
        }
        public byte CableNum
        {
            get
            {
                return cableNum;
            } 
        }
        public byte SensorNum
        {
            get
            {
                return sensorNum;
            }
        }
    }
    class SendTemps : Command
    {
        public SendTemps()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("SE");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            UInt16 num;
            double num2;
            // Reads 4-byte records after byte 0: two id bytes and a big-endian temperature in
            // tenths offset by 2000.
            for (int i = 1; i < responsePayload.Bytes.Length; i += 4)
                {
                    str += "[" + responsePayload.Bytes[i + 0].ToString("000");
                    str += "," + responsePayload.Bytes[i + 1].ToString("000");
                    str += "]_";
                    num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 2);
                    num2= ((double)num - 2000) / 10;
                    str +=(num2).ToString("0.0°F");
                    str += " ";
                }
            return str;
        }
    }
    class SendWeather : Command
    {
        public SendWeather()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("WE");
            IsExtended = false;
        }
        public override string ResponseString()
        {
            string str = "";
            UInt16 num;
            // A 5-byte reply is one reading: a big-endian temperature in 1/256 °C (raw 6528 gives
            // 25.5°C) and a humidity in tenths of a percent. Any other length is read as 6-byte
            // records, each with two id bytes before the same pair.
            if (responsePayload.Bytes.Length == 5)
            {
                num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, 1);
                str += ((float)num / 256).ToString("0.0°C");
                num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, 3);
                str += ((float)num / 10).ToString("0.0") ;
                str += "% ";
            }
            else
            {                
                for (int i = 1; i < responsePayload.Bytes.Length; i += 6)
                {
                    str += "[" + responsePayload.Bytes[i + 0].ToString("000");
                    str += "," + responsePayload.Bytes[i + 1].ToString("000");
                    str += "]_";
                    num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 2);
                    str += ((float)num / 256).ToString("0.0°C");
                    str += ",";
                    num = Utilities.BitConvert.ToUInt16Swapped(responsePayload.Bytes, i + 4);
                    str += ((float)num / 10).ToString("0.0");
                    str += "% ";
                }
            }
            return str;
        }
    }
    class SyncCableMap : Command
    {
        public SyncCableMap()
        {
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("PC");
            IsExtended = false;
        }
    }
    class UpradeComplete : Command
    {
        public UpradeComplete(UInt32 crc)
        {
            // Six bytes: "UC" followed by the 32-bit CRC, most significant byte first.
            payload.Bytes = new byte[6];
            System.Text.Encoding.ASCII.GetBytes("UC").CopyTo(payload.Bytes, 0);
            Utilities.BitConvert.ToBytesSwapped(crc).CopyTo(payload.Bytes, 2);
            IsExtended = false;
        }
    }
    class UpgradeData : Command
    {
        public UpgradeData(byte[] data)
        {
            // The layout is "UD", the packet number at bytes 2-3, packets remaining at bytes 4-5,
            // then the data from byte 6. The header fields stay zero until PacketNum and
            // PacketsRem are set.
            payload.Bytes = new byte[6 + data.Length];
            System.Text.Encoding.ASCII.GetBytes("UD").CopyTo(payload.Bytes, 0);
            data.CopyTo(payload.Bytes, 6);
            IsExtended = false;
        }
        public UInt16 PacketNum
        {
            get
            {
                // Reads and writes bytes 2-3 big-endian through the IPAddress byte-order helpers,
                // the same layout that BitConvert produces.
                return (UInt16)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(payload.Bytes, 2));
            }
            set
            {
                BitConverter.GetBytes((UInt16)System.Net.IPAddress.HostToNetworkOrder((Int16)value)).CopyTo(payload.Bytes, 2);
            }
        }
        public UInt16 PacketsRem
        {
            get
            {
                return (UInt16)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(payload.Bytes, 4));
            }
            set
            {
                BitConverter.GetBytes((UInt16)System.Net.IPAddress.HostToNetworkOrder((Int16)value)).CopyTo(payload.Bytes, 4);
            }
        }
    }
    class UpgradeStart : Command
    {
        public enum Mode : byte
        {
            RTU_UPGRADE = (byte)'R',
            OW_UPDATE = (byte)'W'
        };
        public UpgradeStart(Mode mode)
        {
            // The mode's byte value is appended as a character, giving "USR" for RTU_UPGRADE and
            // "USW" for OW_UPDATE.
            payload.Bytes = System.Text.Encoding.ASCII.GetBytes("US" + (char)(byte)mode);
            IsExtended = false;
        }
    }
    class UpgradeValidate : Command
    {
        public const UInt16 PacketNumAll = 0xFFFF;

        public UpgradeValidate(UInt16 packetNum)
        {
            payload.Bytes = new byte[4];
            System.Text.Encoding.ASCII.GetBytes("UV").CopyTo(payload.Bytes, 0);
            Utilities.BitConvert.ToBytesSwapped(packetNum).CopyTo(payload.Bytes, 2);
            IsExtended = false;
        }
        public uint ResponsePacketCRC()
        {
            // A reply shorter than 4 bytes gives 0. Otherwise the first four bytes are read as a
            // big-endian 32-bit CRC.
            if (responsePayload.Bytes.Length < 4) return 0;
            return Utilities.BitConvert.ToUInt32Swapped(responsePayload.Bytes, 0);
        }
    }
    class WriteAddress : Command
    {
        public WriteAddress(UInt16 newAddr)
        {
            payload.Bytes = new byte[4];
            System.Text.Encoding.ASCII.GetBytes("WA").CopyTo(payload.Bytes, 0);
            Utilities.BitConvert.ToBytesSwapped(newAddr).CopyTo(payload.Bytes, 2);
            // Sends "WA" and the new address big-endian, with IsExtended set as in ID2.
            IsExtended = true;
        }
    }
    class WriteCableMap : Command
    {
        public WriteCableMap(UInt16 index, byte cableNum, byte sensorNum)
        {
            // Six bytes: "CB", the big-endian index, then the cable and sensor numbers as single
            // bytes.
            payload.Bytes = new byte[6];
            System.Text.Encoding.ASCII.GetBytes("CB").CopyTo(payload.Bytes, 0);
            Utilities.BitConvert.ToBytesSwapped(index).CopyTo(payload.Bytes, 2);
            payload.Bytes[4] = cableNum;
            payload.Bytes[5] = sensorNum;
            IsExtended = false;
        }
    }
}
