/*
 * Sends the two-byte EV request; a reply whose text contains Expander counts as coming from an
 * expander.
 */
using System;
using System.Linq;
using System.Text;

namespace RTU_Blue_Upgrade.RVS1.Commands
{
    class EV : Command
    {
        //Erase Vector Table

        public EV()
        {
            payload.Bytes = Encoding.ASCII.GetBytes("EV"); 
            IsExtended = false;
        }

        public bool ResponseIsExpander()
        {
            return ResponseString().Contains("Expander");
        }
    }
}
