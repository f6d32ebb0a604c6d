using System;

namespace RTU_Blue_Upgrade.Utilities
{
    /// <summary>
    /// This class provides the 16-bit CRC calculation that is used to verify communication with the RTU.
    /// </summary>
    class CRC
    {
        /// <summary>
        /// There is no final xor, so empty input returns the seed unchanged.
        /// </summary>
        public static readonly UInt16 SEED = 0xffff;
        /// <summary>
        /// Calculates a 16-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt16 Calculate(byte[] data)
        {
            return Calculate(data, data.Length, SEED);
        }
        /// <summary>
        /// Calculates a 16-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt16 Calculate(byte[] data, UInt16 crc_seed)
        {
            return Calculate(data, data.Length, crc_seed);
        }
        /// <summary>
        /// Calculates a 16-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static UInt16 Calculate(byte[] data, int size)
        {
            return Calculate(data, size, SEED);
        }
        /// <summary>
        /// Calculates a 16-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static UInt16 Calculate(byte[] data, int size, UInt16 crc_seed)
        {
            // crc bits must be 16 bits wide
            UInt16 crc_out = crc_seed;
            int i;
            int j;

            // This is a reflected CRC: bits shift out to the right, and 0xC9DA is applied when the
            // dropped bit is 1. Because there is no final xor, passing a previous result as the
            // seed continues the CRC over more data. size counts from index 0 and must not exceed
            // data.Length.
            for (i = 0; i < size; i++)
            {
                // each byte is xor'd with the low byte of the crc
                crc_out ^= (UInt16)(data[i] & 0xff);
                // each crc calc consists of 8 iterations
                for (j = 1; j <= 8; j++)
                {
                    if ((crc_out & 0x01) == 0)
                    {
                        crc_out = (UInt16)(crc_out >> 1);
                    }
                    else
                    {
                        crc_out = (UInt16)(crc_out >> 1);
                        crc_out ^= (UInt16)0xC9DA;
                    }
                }
            }
            return crc_out;
        }
    }

    /// <summary>
    /// Table-driven CRC-32 with the reflected polynomial 0xEDB88320, seed 0xFFFFFFFF and final
    /// inversion, the common CRC-32 variant.
    /// </summary>
    class CRC32
    {
        private static UInt32[] table;
        public static readonly UInt32 SEED = 0xffffffff;

        static CRC32()
        {
            // polynomial 0xEDB88320
            UInt32 p = 0xEDB88320;
            table = new UInt32[256];
            UInt32 val = 0;
            for (UInt32 i = 0; i < table.Length; i++)
            {
                val = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((val & 1) == 1)
                        val = (val >> 1) ^ p;
                    else
                        val >>= 1;
                }
                table[i] = val;
            }
        }
        /// <summary>
        /// Calculates a 32-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt32 Calculate(byte[] data)
        {
            return Calculate(data, data.Length, SEED);
        }
        /// <summary>
        /// Calculates a 32-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt32 Calculate(byte[] data, UInt32 crc_seed)
        {
            return Calculate(data, data.Length, crc_seed);
        }
        /// <summary>
        /// Calculates a 32-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static UInt32 Calculate(byte[] data, int size)
        {
            return Calculate(data, size, SEED);
        }
        /// <summary>
        /// Calculates a 32-bit CRC
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static UInt32 Calculate(byte[] data, int size, UInt32 crc_seed)
        {
            UInt32 crc = crc_seed;
            // The result is inverted on return, so to continue over more data, pass the inverse of
            // a previous result as the seed. Empty input with SEED gives 0.
            for (int i = 0; i < size; i++)
            {
                byte index = (byte)(((crc) & 0xff) ^ data[i]);
                crc = (crc >> 8) ^ table[index];
            }
            return ~crc;
        }
    }
}
