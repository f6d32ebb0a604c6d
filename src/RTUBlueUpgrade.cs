/*
 * Main window where the user picks an RS-485 port, two firmware images and an RTU address range.
 * These choices are kept in user settings between runs. Load fills the controls from settings, and
 * the change handlers and form closing write them back. Each upgrade button checks the chosen
 * file, wraps it in an UpgradeFile of the matching image type, and passes it with the shared
 * serial port and the baud checkbox to a SlaveUpgrade run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using RTU_Blue_Upgrade.RVS1.Commands;
using RTU_Blue_Upgrade.RVS1;
using RTU_Blue_Upgrade.RVS1.Upgrade;

namespace RTU_Blue_Upgrade
{
    public partial class RTUBlueUpgrade : Form
    {
        /// <summary>
        /// The same list instance is assigned as Slaves for every SlaveUpgrade this form creates.
        /// </summary>
        List<byte> slaveAddresses = new List<byte>();

        public RTUBlueUpgrade()
        {
            InitializeComponent();

            // Assigning the setting to itself and then calling Save writes its current value out
            // with the other user settings.
            Properties.Settings.Default.slaveScanTimeoutMS = Properties.Settings.Default.slaveScanTimeoutMS;
            Properties.Settings.Default.Save();
        }

        private void RTUBlueUpgrade_Load(object sender, EventArgs e)
        {
            comPortList.Items.Clear();

            // Ports sort as strings, so COM10 comes before COM2. The first port is selected as a
            // fallback, and the loop below then moves the selection to the last saved port if it
            // is still present.
            string[] ports = SerialPort.GetPortNames();
            Array.Sort(ports);
            for (int i = 0; i < ports.Length; i++)
                comPortList.Items.Add(ports[i]);

            if (ports.Length > 0)
                comPortList.SelectedIndex = 0;

            for (int i = 0; i < ports.Length; i++)
            {
                // A change of SelectedIndex raises comPortList_SelectedIndexChanged, which sets
                // serialPort.PortName. With ports COM1 and COM3 and a saved COM3, index 1 ends up
                // selected.
                if (Properties.Settings.Default.lastComPort == ports[i])
                    comPortList.SelectedIndex = i;
            }

            textBoxRTUImagePath.Text = Properties.Settings.Default.lastRTUImagePath;
            textBox1WireImagePath.Text = Properties.Settings.Default.last1WireImagePath;

            // If the saved value differs from the control's current value, ValueChanged fires and
            // saves the same value straight back.
            numericUpDownRtuMax.Value = Properties.Settings.Default.slaveMaxAddress;
            numericUpDownRtuMin.Value = Properties.Settings.Default.slaveMinAddress;
        }

        private void UpgradeConfig_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void buttonBrowseRTUImage_Click(object sender, EventArgs e)
        {
            // Browsing starts in the folder of the image last used for an upgrade, or in the
            // working directory if that file no longer exists. Picking a file here only fills the
            // text box.
            if (File.Exists(Properties.Settings.Default.lastRTUImagePath))
                    openRTUImageFileDialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.lastRTUImagePath);
                else
                    openRTUImageFileDialog.InitialDirectory = Directory.GetCurrentDirectory();

            DialogResult result = openRTUImageFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                textBoxRTUImagePath.Text = openRTUImageFileDialog.FileName;
            }
        }

        private void buttonBrowse1WireImage_Click(object sender, EventArgs e)
        {
            if (File.Exists(Properties.Settings.Default.last1WireImagePath))
                open1WireImageFileDialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.last1WireImagePath);
            else
                open1WireImageFileDialog.InitialDirectory = Directory.GetCurrentDirectory();

            DialogResult result = open1WireImageFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                textBox1WireImagePath.Text = open1WireImageFileDialog.FileName;
            }
        }

        private void buttonUpgradeRTU_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is saved only when it names an existing file. A missing file throws an
                // IOException, so it shows the same message as read errors.
                if (File.Exists(textBoxRTUImagePath.Text))
                {
                    Properties.Settings.Default.lastRTUImagePath = textBoxRTUImagePath.Text;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    throw new IOException();
                }

                UpgradeFile rtuBlueUpgradeImage = new UpgradeFile(textBoxRTUImagePath.Text, UpgradeFile.ImageType.RTU_IMAGE);

                SlaveUpgrade upgrade = new SlaveUpgrade(serialPort, rtuBlueUpgradeImage, checkBoxBaudIncrease.Checked);
                
                upgrade.Slaves = slaveAddresses;

                upgrade.Run();
            }
            catch (System.IO.IOException)
            {
                // Any IOException raised inside the try, including from UpgradeFile or the upgrade
                // run, ends here with this message.
                MessageBox.Show("Invalid file path", "File Error");
            }
        }

        private void buttonUpload1Wire_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(textBox1WireImagePath.Text))
                {
                    Properties.Settings.Default.last1WireImagePath = textBox1WireImagePath.Text;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    throw new IOException();
                }


                // Same sequence as the RTU upgrade, but the image is tagged as the 1-Wire expander
                // type.
                UpgradeFile file1WireImage = new UpgradeFile(textBox1WireImagePath.Text, UpgradeFile.ImageType.OW_IMAGE);

                SlaveUpgrade upgrade = new SlaveUpgrade(serialPort, file1WireImage, checkBoxBaudIncrease.Checked);
                
                upgrade.Slaves = slaveAddresses;

                upgrade.Run();
            }
            catch (System.IO.IOException)
            {
                MessageBox.Show("Invalid file path", "File Error");
            }
        }

        private void comPortList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SerialPort refuses a PortName change while the port is open.
            serialPort.PortName = comPortList.Text;
        }


        private void numericUpDownRtuMax_ValueChanged(object sender, EventArgs e)
        {
            // The control's range of 1 to 253 keeps the cast to byte in range.
            RTU_Blue_Upgrade.Properties.Settings.Default.slaveMaxAddress = (byte)numericUpDownRtuMax.Value;
            RTU_Blue_Upgrade.Properties.Settings.Default.Save();
        }

        private void numericUpDownRtuMin_ValueChanged(object sender, EventArgs e)
        {
            RTU_Blue_Upgrade.Properties.Settings.Default.slaveMinAddress = (byte)numericUpDownRtuMin.Value;
            RTU_Blue_Upgrade.Properties.Settings.Default.Save();
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            // The modal window works on the same SerialPort object as the upgrades.
            CommandsWindow commands = new CommandsWindow(serialPort);
            commands.ShowDialog(this);
        }

        private void RTUBlueUpgrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Load reselects this port on the next start if it still exists.
            Properties.Settings.Default.lastComPort = serialPort.PortName;
            Properties.Settings.Default.Save();
        }
    }
}
