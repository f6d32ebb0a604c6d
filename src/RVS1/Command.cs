/*
 * A Command is a Header plus an outgoing payload, and performs one request and response over a
 * SerialPort. Send writes the header, then the packetized payload in fixed-size blocks with a
 * pause after each. Recv reads a response header, sliding past bytes that do not parse, then reads
 * and decodes the payload that header announces. Subclasses only fill the payload and choose the
 * address width. The response fields stay null until Recv completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Diagnostics;

namespace RTU_Blue_Upgrade.RVS1
{
    class Command : Header
    {
        protected Payload payload;
        protected Payload responsePayload = null;
        protected Header responseHeader = null;

        private byte[] headerBuffer;

        int writeBlockSize = 256;
        int writeBlockDelayMS = 10;

        /// <summary>
        /// Block size and delay from settings replace the field defaults. The delay also paces
        /// every read in Recv.
        /// </summary>
        public Command()
        {
            payload = new Payload();
            writeBlockDelayMS = Properties.Settings.Default.serialPacketWriteDelay;
            writeBlockSize = Properties.Settings.Default.serialPacketSizeMax;
        }

        /// <summary>
        /// PayloadLength must be set before ToBytes because the header CRC covers it. The header
        /// carries the raw byte count, while the bytes written come from Packetize.
        /// </summary>
        public void Send(SerialPort serialPort)
        {
            //Packetize the payload
            byte[] payloadBuffer = payload.Packetize();

            //Byte length of the payload
            PayloadLength = (UInt16)payload.Bytes.Length;

            //Header Bytes
            byte[] headerBytes = ToBytes();

            //Write Header to the serial port
            serialPort.Write(headerBytes, 0, headerBytes.Length);
            serialPort.BaseStream.Flush();
            System.Threading.Thread.Sleep(writeBlockDelayMS);


            //Write blocks of Bytes
            for (int i = 0; i < payloadBuffer.Length; i += writeBlockSize)
            {
                // With a 600-byte buffer and 256-byte blocks the writes are 256, 256 and 88 bytes.
                // An empty buffer writes only the header.
                int writeBlockLength = writeBlockSize;

                if (i + writeBlockLength > payloadBuffer.Length)
                    writeBlockLength = payloadBuffer.Length - i;

                serialPort.Write(payloadBuffer, i, writeBlockLength);
                serialPort.BaseStream.Flush();
                System.Threading.Thread.Sleep(writeBlockDelayMS);
            }

            System.Console.WriteLine("Send(" + payloadBuffer.Length.ToString() + "): " + BitConverter.ToString(headerBytes) + "   "  + BitConverter.ToString(payloadBuffer));
        }

        public byte[] Recv(SerialPort serialPort)
        {
            int bytesRead = 0;
            bool retry = false;

            // The response is expected in the same address width as this command.
            if (IsExtended)
                headerBuffer = new byte[Header.HEADER_EXT_SIZE];
            else
                headerBuffer = new byte[Header.HEADER_SIZE];

            bytesRead = 0;
            do
            {
                retry = false;
                try
                {

                    //Get the response header
                    while (bytesRead < headerBuffer.Length)
                    {
                        System.Threading.Thread.Sleep(writeBlockDelayMS);
                        // Read can return fewer bytes than asked, so the count accumulates. A
                        // silent line ends in the port's TimeoutException, which propagates.
                        bytesRead += serialPort.Read(headerBuffer, bytesRead, headerBuffer.Length - bytesRead);
                    }

                    responseHeader = Header.FromBytes(headerBuffer);

                    if (Destination != MasterAddress)
                    {
                        // The reply must come from the addressed slave, except when the command
                        // went to the master address.
                        if (responseHeader.Source != Destination)
                            throw new ArgumentException("Wrong message source");
                    }
                }
                catch (System.ArgumentException)
                {
                    System.Console.Write("{0:X} ", headerBuffer[0]);
                    // A bad key, CRC or source drops the first byte, shifts the rest left and
                    // reads one more byte. A 9-byte header with one stray leading byte therefore
                    // parses on the next pass.
                    headerBuffer.Skip(1).ToArray().CopyTo(headerBuffer, 0);
                    bytesRead--;
                    retry = true;
                }

            } while (retry);
            


            // The header holds the raw byte count, but packetized bytes travel on the line, so the
            // count is converted to packet size before reading.
            byte[] responsePayloadBytes = new byte[Payload.ToPacketSize(responseHeader.PayloadLength)];

            //Get the response payload
            bytesRead = 0;
            while (bytesRead < responsePayloadBytes.Length)
            {
                System.Threading.Thread.Sleep(writeBlockDelayMS);
                bytesRead += serialPort.Read(responsePayloadBytes, bytesRead, responsePayloadBytes.Length - bytesRead);
            }
            
            responsePayload = new Payload(responsePayloadBytes);

            System.Diagnostics.Debug.WriteLine("Recv: " + this.ToString());

            return responsePayload.Bytes;
        }

        public byte[] SendRecv(SerialPort serialPort)
        {
            // The finally block restores the cursor even when Send or Recv throws.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                Send(serialPort);
                return Recv(serialPort);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Payload Data
        /// </summary>
        public byte[] PayloadBytes
        {
            get { return payload.Bytes; }
            set { payload.Bytes = value; }
        }

        public virtual String ResponseString()
        {
            // Returns empty until a response arrives; otherwise returns the whole payload decoded
            // as ASCII.
            if (responsePayload == null)
                return "";

            return Encoding.ASCII.GetString(responsePayload.Bytes);
        }

        public bool ResponseIsAK()
        {
            // Requires an exact match, so any extra byte after AK makes this false.
            return (ResponseString() == "AK");
        }

        public override String ToString()
        {
            //return the header and payload
            return base.ToString() + " " + payload.ToString();
        }

        public String ResponseToString()
        {
            // Valid only after Recv, because both response fields start null.
            return responseHeader.ToString() + "\t" + responsePayload.ToString();
        }
    }
}
