/*
 * Drives the commands window against the units process that Units runs on the linked port. Each
 * test builds the main window from saved settings and takes its private SerialPort by reflection.
 * It then invokes the window's private click handlers through UI.Click and checks control texts,
 * the message-box texts that UI.Run collects, or the frames in Units.Log. Every command therefore
 * runs on the same port object the main window owns. Tests close window.Owner at the end so the
 * main window and the commands window it owns are both torn down before the next test reuses the
 * port.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using RTU_Blue_Upgrade.Properties;
using Xunit;

namespace RTU_Blue_Upgrade.Tests
{
    public class CommandsWindowTests
    {
        /// <summary>Opens the commands window on the main window's port, as "Commands" does.</summary>
        static CommandsWindow Open(ushort address)
        {
            // Settings are written before the main window is built, since the main window takes
            // its port and address from them when it starts.
            Settings.Default.lastComPort = Units.Port;
            Settings.Default.lastRTUAddr = address;
            RTUBlueUpgrade main = new RTUBlueUpgrade();
            main.Show();
            // The commands window gets the main window's own SerialPort object, so port state set
            // by either window is seen by the other.
            CommandsWindow window = new CommandsWindow(UI.Get<SerialPort>(main, "serialPort"));
            // Passing main as owner is what lets tests later close both windows through
            // window.Owner.Close().
            window.Show(main);
            return window;
        }

        /// <summary>
        /// Reads the Text of any private control by its field name, whatever the control type.
        /// </summary>
        static string Text(Form window, string control)
        {
            return UI.Get<Control>(window, control).Text;
        }

        [Fact]
        public void CommandsOpensOnTheSharedPortAtTheRememberedAddress()
        {
            // The argument lists the addresses the units process answers on, here 1 and 7.
            using (new Units("1 7"))
            {
                Settings.Default.lastComPort = Units.Port;
                Settings.Default.lastRTUAddr = 7;
                RTUBlueUpgrade main = new RTUBlueUpgrade();
                main.Show();
                SerialPort port = UI.Get<SerialPort>(main, "serialPort");
                decimal address = 0;
                bool opened = false;
                int baud = 0, mapRead = 0, mapAfterChange = -1;

                // The timer hands every open form to this callback about every 50 ms. The address
                // check makes the body run only once, on the first tick that sees the commands
                // window. The asserts below read values set here, so they rely on the handler not
                // returning before f.Close().
                UI.Click(main, "buttonAdvanced_Click", f =>
                {
                    if (!(f is CommandsWindow) || address != 0)
                        return;
                    NumericUpDown rtu = UI.Get<NumericUpDown>(f, "numericRtuAddress");
                    address = rtu.Value;
                    opened = port.IsOpen;
                    UI.Get<ComboBox>(f, "comboBoxBaud").SelectedItem = "115200";
                    baud = port.BaudRate;
                    // A nested Click starts its own timer and runs to completion inside this tick,
                    // so the item count can be read right after.
                    UI.Click(f, "buttonTN_Click");
                    mapRead = UI.Get<ComboBox>(f, "comboBoxTN").Items.Count;
                    // Changing the target address is expected to clear both the listed entries and
                    // cableMap, so their summed count is 0 rather than 3.
                    rtu.Value = 1;
                    mapAfterChange = UI.Get<ComboBox>(f, "comboBoxTN").Items.Count + UI.Get<Array>(f, "cableMap").Length;
                    f.Close();
                });

                Assert.Equal(7, address);
                Assert.True(opened);
                Assert.Equal(115200, baud);
                Assert.Equal(3, mapRead);
                Assert.Equal(0, mapAfterChange);
                // Closing the commands window must leave the shared port closed.
                Assert.False(port.IsOpen);
                // Reload drops the in-memory values and rereads what was saved, so reading 1
                // proves the address change was persisted and not just held in memory.
                Settings.Default.Reload();
                Assert.Equal(1, Settings.Default.lastRTUAddr);
                main.Close();
            }
        }

        [Fact]
        public void CommandsOnAMissingPortSaysInvalidComPort()
        {
            // No device exists under this name, so opening fails. The single-item list shows that
            // exactly one message box appeared, with this text.
            SerialPort port = new SerialPort("/dev/ttyUSB9-missing");
            Assert.Equal(new[] { "Invalid COM port" }, UI.Run(() => new CommandsWindow(port).ShowDialog()));
        }

        [Fact]
        public void IdAndEvShowTheUnitsTexts()
        {
            using (new Units("1"))
            {
                CommandsWindow window = Open(1);
                UI.Click(window, "buttonID_Click");
                UI.Click(window, "buttonEV_Click");

                Assert.Equal("RTUB unit at 1", Text(window, "labelID"));
                Assert.Equal("1-Wire Expander v1.0", Text(window, "labelEV"));
                window.Owner.Close();
            }
        }

        [Fact]
        public void CommandToAnAddressWithNoUnitTimesOutAndRestoresTheCursor()
        {
            using (new Units("1"))
            {
                // Only unit 1 answers, so an ID sent to address 2 gets no reply. The label stays
                // empty and the wait cursor must be put back after the timeout.
                CommandsWindow window = Open(2);

                Assert.Equal(new[] { "Command Timed Out" }, UI.Click(window, "buttonID_Click"));
                Assert.Equal("", Text(window, "labelID"));
                Assert.Equal(Cursors.Default, Cursor.Current);
                window.Owner.Close();
            }
        }

        [Fact]
        public void ReadingsAreDecodedIntoTheirCombosAndLabels()
        {
            using (new Units("1"))
            {
                CommandsWindow window = Open(1);
                // Each read command runs as its own click, in this order, on the same open window.
                foreach (string command in new[] { "SE", "SH", "SP", "WE", "SG", "SN", "SD" })
                    UI.Click(window, "button" + command + "_Click");

                // The three items come from the units process on address 1, one per [cable,
                // sensor] pair, and are compared verbatim.
                Assert.Equal(new[] { "[001, 001] 72.5°F", "[001, 002] 68.0°F", "[002, 001] 75.3°F" }, UI.Get<ComboBox>(window, "comboBoxSE").Items.Cast<string>());
                Assert.Equal("[001, 002] 68.0°F, 51.0%", UI.Get<ComboBox>(window, "comboBoxSH").Items[1]);
                Assert.Equal("[002, 001] 75.3°F, 0.8inH2O", UI.Get<ComboBox>(window, "comboBoxSP").Items[2]);
                // The WE text is compared exactly as shown, with no separator between its two
                // readings.
                Assert.Equal("22.5°C45.5%", Text(window, "comboBoxWE"));
                Assert.Equal("3.5inH2O 72.5°F", Text(window, "labelSG"));
                Assert.Equal("LE:1 Sensors:3", Text(window, "labelSN"));
                Assert.Equal("CH1:OFF,cos:0  CH2:OFF,cos:0", Text(window, "labelSD"));
                window.Owner.Close();
            }
        }

        [Fact]
        public void RelayWriteSetsOutputsAndClearCosClearsTheirFlags()
        {
            using (new Units("1"))
            {
                CommandsWindow window = Open(1);
                // Checking CH2 before the write makes RW drive output 2 on. The SD read that
                // follows then shows CH2 on with its cos flag raised.
                UI.Get<CheckBox>(window, "checkBoxCH2").Checked = true;
                UI.Click(window, "buttonRW_Click");
                UI.Click(window, "buttonSD_Click");
                Assert.Equal("1:OFF 2:ON", Text(window, "labelRW"));
                Assert.Equal("CH1:OFF,cos:0  CH2:ON,cos:1", Text(window, "labelSD"));

                // CS clears the cos flag but leaves the output as it is. The second SD read
                // therefore shows CH2 still ON with cos 0, and both CS and RS are answered with
                // AK.
                UI.Click(window, "buttonCS_Click");
                UI.Click(window, "buttonSD_Click");
                UI.Click(window, "buttonRS_Click");
                Assert.Equal("CH1:OFF,cos:0  CH2:ON,cos:0", Text(window, "labelSD"));
                Assert.Equal("AK", Text(window, "labelCS"));
                Assert.Equal("AK", Text(window, "labelRS"));
                window.Owner.Close();
            }
        }

        [Fact]
        public void Id2ReadsTheAddressWaWritesItAndWbSendsOnlyKnownRates()
        {
            using (Units units = new Units("1"))
            {
                CommandsWindow window = Open(1);
                // ID2 reads the unit's address and also copies it into the target-address box.
                UI.Click(window, "buttonID2_Click");
                Assert.Equal("Address: 1", Text(window, "labelID2"));
                Assert.Equal(1, UI.Get<NumericUpDown>(window, "numericRtuAddress").Value);

                // Two rates are tried, but only the 115200 click produces a WB frame, logged with
                // byte 05. The 57600 click sends nothing.
                UI.Get<ComboBox>(window, "comboBoxWB").Text = "115200";
                UI.Click(window, "buttonWB_Click");
                UI.Get<ComboBox>(window, "comboBoxWB").Text = "57600";
                UI.Click(window, "buttonWB_Click");
                Assert.Equal(new[] { "1 WB 05" }, units.Log.Where(l => l.Contains(" WB ")));

                // WA moves unit 1 to address 5. The ID sent afterwards to address 5 is answered by
                // the same unit, which shows the move took effect.
                UI.Get<NumericUpDown>(window, "numericWA").Value = 5;
                UI.Click(window, "buttonWA_Click");
                UI.Get<NumericUpDown>(window, "numericRtuAddress").Value = 5;
                UI.Click(window, "buttonID_Click");
                Assert.Equal("AK", Text(window, "labelWA"));
                Assert.Equal("RTUB unit at 5", Text(window, "labelID"));
                window.Owner.Close();
            }
        }

        [Fact]
        public void CableMapIsReadPickedWrittenAndSynced()
        {
            using (Units units = new Units("1"))
            {
                CommandsWindow window = Open(1);
                // The log shows one TN request per index from 0 through 3, while only three
                // entries are listed.
                UI.Click(window, "buttonTN_Click");
                ComboBox serials = UI.Get<ComboBox>(window, "comboBoxTN");
                Assert.Equal(3, serials.Items.Count);
                // Entry 1 is compared verbatim, including the padding of its fields.
                Assert.Equal(" 1. [  1,   2] 68.0°F, 51.0%   LE#1 (28 22F0E1D2C3B4 C5) ", serials.Items[1]);
                Assert.Equal(new[] { "1 TN 0000", "1 TN 0001", "1 TN 0002", "1 TN 0003" }, units.Log);

                // Selecting entry 1, listed as [1, 2], is expected to set the cable combo to index
                // 1 and the sensor number to 2.
                serials.SelectedIndex = 1;
                NumericUpDown cable = UI.Get<NumericUpDown>(window, "numericUpDownCableNum");
                NumericUpDown sensor = UI.Get<NumericUpDown>(window, "numericUpDownSensorNum");
                Assert.Equal(1, UI.Get<ComboBox>(window, "comboBoxCB").SelectedIndex);
                Assert.Equal(2, sensor.Value);
                // Pair [1, 1] is already held by entry 0, and the tooltip names that index after
                // the CB click.
                sensor.Value = 1;
                UI.Click(window, "buttonCB_Click");
                // The tooltip's shown text is reached through a private window field inside the
                // ToolTip component.
                Control tip = UI.Get<Control>(UI.Get<ToolTip>(window, "toolTip"), "tooltip_window");
                Assert.True(tip.Visible);
                Assert.Equal("Cable 1 sensor 1 is at index 0", tip.Text);
                // Cable 4 with sensor 1 is accepted. A fresh TN read then lists entry 1 as [4, 1].
                cable.Value = 4;
                UI.Click(window, "buttonCB_Click");
                UI.Click(window, "buttonTN_Click");
                Assert.StartsWith(" 1. [  4,   1]", serials.Items[1].ToString());

                // Clearing the selection is expected to reset the cable number to 255.
                serials.SelectedIndex = -1;
                Assert.Equal(255, cable.Value);

                UI.Click(window, "buttonPC_Click");
                Assert.Equal("Map synced 3", Text(window, "labelPC"));
                window.Owner.Close();
            }
        }

        [Fact]
        public void SnifferListsEachFrameReceived()
        {
            using (new Units("1"))
            {
                CommandsWindow window = Open(1);
                // The commands window's own serialPort field is the port that it and the main
                // window share.
                SerialPort port = UI.Get<SerialPort>(window, "serialPort");
                string[] seen = null;
                System.Diagnostics.Stopwatch sent = new System.Diagnostics.Stopwatch();

                // The first tick that sees the Sniffer list starts the stopwatch and sends two
                // frames straight on the port. Later ticks wait until two lines are listed or 5
                // seconds have passed. Once seen is set, the callback does nothing.
                UI.Click(window, "buttonSniff_Click", f =>
                {
                    ListBox list = f is Sniffer ? UI.Get<ListBox>(f, "listBoxSniffLog") : null;
                    if (list == null || seen != null)
                        return;
                    if (!sent.IsRunning)
                    {
                        sent.Start();
                        new RVS1.Commands.EV { Destination = 1 }.Send(port);
                        new RVS1.Commands.SendChNum { Destination = 1 }.Send(port);
                    }
                    else if (list.Items.Count == 2 || sent.Elapsed.TotalSeconds > 5)
                    {
                        seen = list.Items.Cast<string>().ToArray();
                        f.Close();
                    }
                });

                // One line per received frame: the EV reply comes from source 1 with a 20-byte
                // payload, and the channel-number reply carries 3 bytes.
                Assert.Equal(2, seen.Length);
                Assert.Contains("<src> 1", seen[0]);
                Assert.Contains("<len> 20", seen[0]);
                Assert.Contains("<pkt> 31-2D-57-69-72-65", seen[0]);
                Assert.Contains("<len> 3", seen[1]);
                window.Owner.Close();
            }
        }
    }
}
