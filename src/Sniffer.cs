/*
 * A form that lists the frames received on the serial port passed in. The constructor creates a
 * worker thread, Load starts it, and FormClosing clears threadRun, so the loop stops after its
 * current receive. The thread reuses one Command, skips receive errors, and adds each decoded line
 * to the list box through Invoke.
 */
using System;
using System.Windows.Forms;
using RTU_Blue_Upgrade.Utilities;

namespace RTU_Blue_Upgrade
{
    public partial class Sniffer : Form
    {
        private System.IO.Ports.SerialPort serialPort;
        private System.Threading.Thread serialThread;

        /// <summary>
        /// Marked volatile so that the worker sees the flag cleared by the UI thread.
        /// </summary>
        volatile bool threadRun = true;
        public Sniffer(System.IO.Ports.SerialPort serialPort)
        {
            InitializeComponent();
            this.serialPort = serialPort;
            serialThread = new System.Threading.Thread(SerialThread);
        }
        private void SerialThread()
        {
            RVS1.Command cmd = new RVS1.Command();
            while (threadRun)
            {
                try
                {
                    cmd.Recv(serialPort);
                }
                catch
                {
                    continue;
                }
                try
                {
                    // Failures of Invoke, such as after the list box is disposed, are ignored.
                    listBoxSniffLog.Invoke(new Action(delegate()
                    {
                        listBoxSniffLog.Items.Add(cmd.ResponseToString());
                    }));
                }
                catch { }
            };
        }

        private void listBoxSniffLog_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void Sniffer_Load(object sender, EventArgs e)
        {
            serialThread.Start();
        }

        private void Sniffer_FormClosing(object sender, FormClosingEventArgs e)
        {
            threadRun = false;
        }

        private void listBoxSniffLog_ControlAdded(object sender, ControlEventArgs e)
        {

        }
    }
}
