/*
 * Checks the wire-level building blocks without a serial port. It covers both CRCs, splitting a
 * payload into CRC-checked pieces and rejoining it, encoding both header widths, and padding an
 * upgrade file to whole packets within its type's size limit. Each test builds values in memory
 * and compares the encoded bytes with what decoding gives back.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using RTU_Blue_Upgrade.RVS1;
using RTU_Blue_Upgrade.RVS1.Upgrade;
using RTU_Blue_Upgrade.Utilities;
using Xunit;

namespace RTU_Blue_Upgrade.Tests
{
    public class WireTests
    {
        /// <summary>
        /// The ASCII digits 1 to 9 are the usual check input for CRCs, and 0xCBF43926 below is the
        /// standard CRC-32 result for it.
        /// </summary>
        static readonly byte[] Check = Encoding.ASCII.GetBytes("123456789");

        static byte[] Bytes(int count)
        {
            // Byte i is i*3+1 truncated to a byte, so i = 100 gives 301, stored as 45. This keeps
            // neighbouring bytes distinct.
            return Enumerable.Range(0, count).Select(i => (byte)(i * 3 + 1)).ToArray();
        }

        [Fact]
        public void CrcsMatchKnownValuesAndContinueFromASeed()
        {
            Assert.Equal(0xC27E, CRC.Calculate(Check));
            Assert.Equal(CRC.SEED, CRC.Calculate(new byte[0]));
            // CRC continues from the previous result passed as its seed. CRC32 needs that result
            // complemented first, because its final value is inverted.
            Assert.Equal(CRC.Calculate(Check), CRC.Calculate(Check.Skip(4).ToArray(), CRC.Calculate(Check, 4)));
            Assert.Equal(0xCBF43926u, CRC32.Calculate(Check));
            Assert.Equal(CRC32.Calculate(Check), CRC32.Calculate(Check.Skip(4).ToArray(), ~CRC32.Calculate(Check, 4)));
        }

        [Fact]
        public void PayloadRoundTripsAcrossPieceBoundaries()
        {
            // The sizes cover an empty payload, less than one piece, exactly 64 bytes, and 130
            // bytes spread over 64 + 64 + 2.
            foreach (int size in new[] { 0, 5, 64, 130 })
            {
                Payload payload = new Payload { Bytes = Bytes(size) };
                byte[] wire = payload.Packetize();

                Assert.Equal(Payload.ToPacketSize(size), wire.Length);
                Assert.Equal(size, Payload.ToDataSize(wire.Length));
                Assert.Equal(Bytes(size), new Payload(wire).Bytes);
            }
            byte[] pieces = new Payload { Bytes = Bytes(130) }.Packetize();
            // The first 64 data bytes are followed by their CRC as a little-endian ushort at
            // offset 64.
            Assert.Equal(CRC.Calculate(Bytes(64)), BitConverter.ToUInt16(pieces, 64));
        }

        [Fact]
        public void CorruptPayloadPieceThrowsCrcException()
        {
            byte[] wire = new Payload { Bytes = Bytes(130) }.Packetize();
            // Pieces take 66 bytes each (64 data plus 2 CRC), so offset 70 is data byte 4 of the
            // second piece.
            wire[70] ^= 0x40;
            byte[] lastPiece = new Payload { Bytes = Bytes(5) }.Packetize();
            // Flipping a bit inside a short final piece must also be caught.
            lastPiece[2] ^= 0x40;

            Assert.Equal("Corrupt packet data", Assert.Throws<CRCException>(() => new Payload(wire)).Message);
            Assert.Throws<CRCException>(() => new Payload(lastPiece));
        }

        [Fact]
        public void HeaderRoundTripsInBothWidthsAndRejectsBadKeyOrCrc()
        {
            Header shortForm = new Header { PayloadLength = 0x0102, Destination = 7 };
            byte[] bytes = shortForm.ToBytes();
            // The length is written big-endian, 0x0102 as 01 02, followed by the destination and a
            // zero byte. A CRC of those first 7 bytes comes next.
            Assert.Equal(new byte[] { 0x05, 0x64, 0x01, 0x02, 16, 7, 0 }, bytes.Take(7));
            Assert.Equal(CRC.Calculate(bytes, 7), BitConverter.ToUInt16(bytes, 7));
            Header back = Header.FromBytes(bytes);
            Assert.Equal(new object[] { (ushort)0x0102, (ushort)7, (ushort)0, false }, new object[] { back.PayloadLength, back.Destination, back.Source, back.IsExtended });

            byte[] ext = new Header { Destination = 0xFFFE, Source = 0x0203, IsExtended = true }.ToBytes();
            // The extended form changes the second byte from 0x64 to 0x65 and writes destination
            // and source as two big-endian bytes each.
            Assert.Equal(new byte[] { 0x05, 0x65, 0, 0, 16, 0xFF, 0xFE, 0x02, 0x03 }, ext.Take(9));
            back = Header.FromBytes(ext);
            Assert.Equal(new object[] { (ushort)0xFFFE, (ushort)0x0203, true }, new object[] { back.Destination, back.Source, back.IsExtended });

            // An unknown second byte and a byte changed after encoding must both make FromBytes
            // throw.
            bytes[1] = 0x66;
            Assert.Throws<ArgumentException>(() => Header.FromBytes(bytes));
            ext[4] = 17;
            Assert.Throws<ArgumentException>(() => Header.FromBytes(ext));
        }

        [Fact]
        public void UpgradeFilePadsToWholePacketsAndRejectsFilesOverItsTypesLimit()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, Bytes(2500));
            UpgradeFile file = new UpgradeFile(path, UpgradeFile.ImageType.RTU_IMAGE);

            // 2500 bytes plus 572 bytes of padding make 3072, which is 3 whole packets of
            // PacketSize.
            Assert.Equal(3, file.Packets.Count);
            Assert.All(file.Packets, p => Assert.Equal(UpgradeFile.PacketSize, p.Length));
            Assert.Equal(Bytes(2500).Concat(new byte[572]), file.Data);

            // A file one byte over the 1Wire limit is still accepted as an RTU image but rejected
            // as a 1Wire image.
            File.WriteAllBytes(path, new byte[UpgradeFile.MaxSize(UpgradeFile.ImageType.OW_IMAGE) + 1]);
            Assert.Equal(UpgradeFile.ImageType.RTU_IMAGE, new UpgradeFile(path, UpgradeFile.ImageType.RTU_IMAGE).Type);
            Assert.Throws<IOException>(() => new UpgradeFile(path, UpgradeFile.ImageType.OW_IMAGE));
            File.Delete(path);
        }
    }
}
