/*
 * Drives the main window's start-up, browsing and both upgrade buttons against the units process
 * that Units runs. Start writes the port and address range into Settings before building the
 * window, and Image writes patterned files of a chosen size. Upgrade fills an image path, clicks
 * the matching handler and returns the message-box texts. Tests check those texts and the frame
 * order in Units.Log. Some pass an onForm callback that watches the progress form's label to stop
 * the units process or press Cancel at a chosen stage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using RTU_Blue_Upgrade.Properties;
using Xunit;

namespace RTU_Blue_Upgrade.Tests
{
    public class MainWindowTests
    {
        static RTUBlueUpgrade Start(byte from, byte to)
        {
            Settings.Default.lastComPort = Units.Port;
            Settings.Default.slaveMinAddress = from;
            Settings.Default.slaveMaxAddress = to;
            RTUBlueUpgrade form = new RTUBlueUpgrade();
            form.Show();
            return form;
        }

        /// <summary>
        /// Byte i is i*7 truncated to a byte, so i = 40 gives 280, stored as 24. Files of equal
        /// size share a path and are rewritten on each call.
        /// </summary>
        static string Image(int size)
        {
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rtu-images")).FullName, size + ".bin");
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return path;
        }

        /// <summary>Fills the image box of kind ("RTU" or "1Wire") and clicks its upgrade button.</summary>
        static List<string> Upgrade(string kind, string image, byte from, byte to, Action<Form> onForm = null)
        {
            RTUBlueUpgrade form = Start(from, to);
            UI.Get<TextBox>(form, "textBox" + kind + "ImagePath").Text = image;
            List<string> texts = UI.Click(form, kind == "RTU" ? "buttonUpgradeRTU_Click" : "buttonUpload1Wire_Click", onForm);
            form.Close();
            return texts;
        }

        /// <summary>
        /// True only for a progress form whose status label passes the test.
        /// </summary>
        static bool Status(Form form, Func<string, bool> test)
        {
            return form is RVS1.Upgrade.ProgressForm && test(UI.Get<Label>(form, "upgradeLabel").Text);
        }

        [Fact]
        public void StartListsSortedPortsAndRestoresRememberedValues()
        {
            using (new Units("1"))
            {
                Settings.Default.lastRTUImagePath = "/tmp/rtu.bin";
                Settings.Default.last1WireImagePath = "/tmp/ow.bin";
                RTUBlueUpgrade form = Start(2, 9);
                ComboBox ports = UI.Get<ComboBox>(form, "comPortList");
                // The expected list is whatever ports exist on the machine, sorted, so the test
                // holds whichever devices are present.
                string[] sorted = SerialPort.GetPortNames().OrderBy(p => p).ToArray();

                Assert.Equal(sorted, ports.Items.Cast<string>());
                Assert.Equal(Units.Port, ports.Text);
                Assert.Equal(Units.Port, UI.Get<SerialPort>(form, "serialPort").PortName);
                Assert.NotNull(UI.Get<PictureBox>(form, "normenixLogo").Image);
                Assert.Equal("/tmp/rtu.bin", UI.Get<TextBox>(form, "textBoxRTUImagePath").Text);
                Assert.Equal("/tmp/ow.bin", UI.Get<TextBox>(form, "textBox1WireImagePath").Text);
                Assert.Equal(2, UI.Get<NumericUpDown>(form, "numericUpDownRtuMin").Value);
                Assert.Equal(9, UI.Get<NumericUpDown>(form, "numericUpDownRtuMax").Value);
                form.Close();
            }
        }

        [Fact]
        public void UpgradeRtuUpgradesEachRtubUnitFoundInRange()
        {
            // Addresses 1, 3 and 2 answer, but 2 is started with --not-rtub, so only units 1 and 3
            // should be upgraded.
            using (Units units = new Units("1 3 --not-rtub 2"))
            {
                var texts = Upgrade("RTU", Image(2500), 1, 4);

                Assert.Equal(new[] { "RTU at address 1 successfully upgraded", "RTU at address 3 successfully upgraded" }, texts);
                // ID frames are left out because the scan sends one to each address in the range.
                string[] steps = units.Log.Where(l => !l.Contains(" ID ")).ToArray();
                // The expected order is one 254 WB, then US and WB to each found unit, then
                // packets 0 to 2 sent to 254 for a 2500-byte image, then UV to each unit.
                // Destination 254 reaches both units.
                Assert.Equal(new[] { "254 WB 05", "1 US 52", "3 US 52", "1 WB 07", "3 WB 07", "254 UD 0000", "254 UD 0001", "254 UD 0002", "1 UV ffff", "3 UV ffff" }, steps.Take(10));
                // The last space-separated field is cut off each remaining frame, so only
                // destination and command are compared.
                Assert.Equal(new[] { "1 UC", "3 UC", "254 WB" }, steps.Skip(10).Select(l => l.Remove(l.LastIndexOf(' '))));
            }
        }

        [Fact]
        public void PortAndRangeAreSavedAndImagePathWhenAnUpgradeStarts()
        {
            using (new Units("7"))
            {
                RTUBlueUpgrade form = Start(1, 253);
                // Saved values are blanked first, so anything that comes back after Reload must
                // have been saved by the upload click.
                Settings.Default.lastComPort = Settings.Default.last1WireImagePath = "";
                Settings.Default.Save();
                UI.Get<ComboBox>(form, "comPortList").SelectedItem = Units.Port;
                UI.Get<NumericUpDown>(form, "numericUpDownRtuMax").Value = 2;
                UI.Get<NumericUpDown>(form, "numericUpDownRtuMin").Value = 2;
                string image = Image(100);
                UI.Get<TextBox>(form, "textBox1WireImagePath").Text = image;
                // No unit is in range 2..2, so the upload fails, and its message texts are
                // ignored. Port, range and image path must still be saved by then.
                UI.Click(form, "buttonUpload1Wire_Click");
                form.Close();

                Settings.Default.Reload();
                form = new RTUBlueUpgrade();
                form.Show();
                Assert.Equal(Units.Port, UI.Get<ComboBox>(form, "comPortList").Text);
                Assert.Equal(2, UI.Get<NumericUpDown>(form, "numericUpDownRtuMin").Value);
                Assert.Equal(2, UI.Get<NumericUpDown>(form, "numericUpDownRtuMax").Value);
                Assert.Equal(image, UI.Get<TextBox>(form, "textBox1WireImagePath").Text);
                form.Close();
            }
        }

        [Fact]
        public void BrowseOpensInTheRememberedFolderAndFillsTheChosenPath()
        {
            // Image(10) returns the same path each time, so the remembered RTU and 1Wire paths
            // both point into the rtu-images folder.
            string folder = Path.GetDirectoryName(Image(10));
            string chosen = Image(20);
            Settings.Default.lastRTUImagePath = Image(10);
            Settings.Default.last1WireImagePath = Image(10);
            RTUBlueUpgrade form = Start(1, 1);
            foreach (string kind in new[] { "RTU", "1Wire" })
            {
                OpenFileDialog dialog = UI.Get<OpenFileDialog>(form, "open" + kind + "ImageFileDialog");
                // When the dialog's internal form is visible, the file name is typed in and the
                // Open button is clicked. The click is queued with BeginInvoke so it runs from the
                // dialog's own loop after this tick returns.
                UI.Click(form, "buttonBrowse" + kind + "Image_Click", f =>
                {
                    if (f == UI.Get<Form>(dialog, "form") && f.Visible)
                    {
                        UI.Get<ComboBox>(dialog, "fileNameComboBox").Text = chosen;
                        f.BeginInvoke(new Action(UI.Get<Button>(dialog, "openSaveButton").PerformClick));
                    }
                });

                Assert.Equal(folder, dialog.InitialDirectory);
                Assert.Equal(chosen, UI.Get<TextBox>(form, "textBox" + kind + "ImagePath").Text);
            }
            form.Close();
        }

        [Fact]
        public void Upload1WireStartsThe1WireUpdate()
        {
            using (Units units = new Units("1"))
            {
                Assert.Equal(new[] { "RTU at address 1 successfully upgraded" }, Upgrade("1Wire", Image(1024), 1, 1));
                Assert.Contains("1 US 57", units.Log);
            }
        }

        [Fact]
        public void UpgradeRejectsAMissingOrOversizedImage()
        {
            // One byte over the 1Wire limit, so the size check rejects it.
            string oversized = Image(RVS1.Upgrade.UpgradeFile.MaxSize(RVS1.Upgrade.UpgradeFile.ImageType.OW_IMAGE) + 1);

            // A missing file and an oversized one both produce the same message.
            Assert.Equal(new[] { "Invalid file path" }, Upgrade("RTU", "/tmp/no-such-image.bin", 1, 1));
            Assert.Equal(new[] { "Invalid file path" }, Upgrade("1Wire", oversized, 1, 1));
        }

        [Fact]
        public void UpgradeWithNoRtuInRangeFails()
        {
            using (Units units = new Units("7"))
            {
                // Only address 7 answers, so the scan of 1..2 finds nothing and no US frame is
                // ever sent.
                Assert.Equal(new[] { "Upgrade Failed: Could not find any RTUs" }, Upgrade("RTU", Image(100), 1, 2));
                Assert.DoesNotContain(units.Log, l => l.Contains(" US "));
            }
        }

        [Fact]
        public void UpgradeReportsAUnitThatStopsAnswering()
        {
            using (Units units = new Units("1"))
            {
                bool stopped = false;
                var texts = Upgrade("RTU", Image(100), 1, 3, f =>
                {
                    // The process is stopped once unit 1 has been found. The stopped flag keeps
                    // later ticks from signalling again.
                    if (!stopped && Status(f, s => s.EndsWith("Found at: 1")))
                    {
                        units.Signal("STOP");
                        stopped = true;
                    }
                });

                Assert.Equal(new[] { "Error Reading RTU.. Timed out." }, texts);
            }
            using (Units units = new Units("1 3"))
            {
                var texts = Upgrade("RTU", Image(100), 1, 3, f =>
                {
                    // Signalling on every finalizing tick is harmless. Unit 1 reports success
                    // first, and unit 3 then times out.
                    if (Status(f, s => s.StartsWith("Finalizing")))
                        units.Signal("STOP");
                });

                Assert.Equal(new[] { "RTU at address 1 successfully upgraded", "Timed out while finalizing upgrade for RTU at 3" }, texts);
            }
        }

        [Fact]
        public void LostPacketIsResentAndOneThatStaysLostFailsTheUnit()
        {
            // With packet 1 lost once, the upgrade still succeeds. The resend is addressed to unit
            // 1 directly, not to 254.
            using (Units units = new Units("1 --lose 1"))
            {
                Assert.Equal(new[] { "RTU at address 1 successfully upgraded" }, Upgrade("RTU", Image(3000), 1, 1));
                Assert.Contains("1 UD 0001", units.Log);
            }
            // Packet 1 keeps being lost here. The cancel only fires after more than 10 resends,
            // yet just 5 are logged, so the failure comes from the resend limit.
            using (Units units = new Units("1 --lose 1 --lose-times 100"))
            {
                var texts = Upgrade("RTU", Image(3000), 1, 1, f =>
                {
                    if (f is RVS1.Upgrade.ProgressForm && units.Log.Count(l => l == "1 UD 0001") > 10)
                        UI.Get<Button>(f, "cancelButton").PerformClick();
                });

                Assert.Equal(new[] { "Upgrade Failed for RTU at address 1" }, texts);
                Assert.Equal(5, units.Log.Count(l => l == "1 UD 0001"));
            }
        }

        [Fact]
        public void CancelStopsTheRunAndSetsUnitsBackToTheBroadcastSpeed()
        {
            // Cancelling during the scan shows no message and sends no US. The last frame puts
            // units back at the 254 WB 05 rate.
            using (Units units = new Units("1"))
            {
                var texts = Upgrade("RTU", Image(100), 1, 3, f =>
                {
                    if (Status(f, s => s.StartsWith("Scanning")))
                        UI.Get<Button>(f, "cancelButton").PerformClick();
                });

                Assert.Empty(texts);
                Assert.DoesNotContain(units.Log, l => l.Contains(" US "));
                Assert.Equal("254 WB 05", units.Log.Last());
            }
        }
    }
}
