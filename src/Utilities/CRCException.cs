/*
 * An IOException thrown by Payload.DePacketize when a block's CRC does not match its data.
 */
using System;

namespace RTU_Blue_Upgrade.Utilities
{
    class CRCException : System.IO.IOException
    {
        public CRCException() : base() { }
        public CRCException(string message) : base(message) { }
        public CRCException(string message, Exception inner) : base(message, inner) { }
    }
}
