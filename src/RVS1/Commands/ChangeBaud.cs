/*
 * Payload is WB followed by the raw enum value as one byte, e.g. 0x05 for 115200.
 */
using System.Text;

namespace RTU_Blue_Upgrade.RVS1.Commands
{
    class ChangeBaud : Command
    {
        //'W' 'B' 0=9600, 5=115200 or 7=460800
        public enum Baud : byte { B9600 = 0, B115200 = 5, B460800 = 7 };

        public ChangeBaud(Baud baud)
        {
            payload.Bytes = Encoding.ASCII.GetBytes("WB" + (char)baud);
            IsExtended = false;
        }
    }
}
