/*
 * Sends the two-byte CS request with one-byte addresses.
 */
using System.Text;

namespace RTU_Blue_Upgrade.RVS1.Commands
{
    class ClearCOS : Command
    {
        //'C' 'S'
        public ClearCOS()
        {
            payload.Bytes = Encoding.ASCII.GetBytes("CS");
            IsExtended = false;
        }
    }
}
