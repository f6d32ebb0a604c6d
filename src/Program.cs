using System;
using System.Windows.Forms;

namespace RTU_Blue_Upgrade
{
    /// <summary>
    /// Application entry point; shows the upgrade form on an STA thread, as Windows Forms requires.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RTUBlueUpgrade());
        }
    }
}
