using System;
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

        static string Image(int size)
        {
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rtu-images")).FullName, size + ".bin");
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return path;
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
                string[] sorted = SerialPort.GetPortNames().OrderBy(p => p, StringComparer.Ordinal).ToArray();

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
            using (Units units = new Units("1 3 --not-rtub 2"))
            {
                RTUBlueUpgrade form = Start(1, 4);
                UI.Get<TextBox>(form, "textBoxRTUImagePath").Text = Image(2500);

                var texts = UI.Click(form, "buttonUpgradeRTU_Click");

                Assert.Equal(new[] { "RTU at address 1 successfully upgraded", "RTU at address 3 successfully upgraded" }, texts);
                string[] log = units.Log;
                Assert.Equal(new[] { "1 US 52", "3 US 52" }, log.Where(l => l.Contains(" US ")));
                Assert.Equal(new[] { "254 UD 0000", "254 UD 0001", "254 UD 0002" }, log.Where(l => l.Contains(" UD ")));
                form.Close();
            }
        }

        [Fact]
        public void PortAndRangeAreSavedAndImagePathWhenAnUpgradeStarts()
        {
            using (new Units("7"))
            {
                RTUBlueUpgrade form = Start(1, 253);
                Settings.Default.lastComPort = Settings.Default.last1WireImagePath = "";
                Settings.Default.Save();
                UI.Get<ComboBox>(form, "comPortList").SelectedItem = Units.Port;
                UI.Get<NumericUpDown>(form, "numericUpDownRtuMax").Value = 2;
                UI.Get<NumericUpDown>(form, "numericUpDownRtuMin").Value = 2;
                string image = Image(100);
                UI.Get<TextBox>(form, "textBox1WireImagePath").Text = image;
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
            string folder = Path.GetDirectoryName(Image(10));
            string chosen = Image(20);
            Settings.Default.lastRTUImagePath = Image(10);
            Settings.Default.last1WireImagePath = Image(10);
            RTUBlueUpgrade form = Start(1, 1);
            foreach (string kind in new[] { "RTU", "1Wire" })
            {
                OpenFileDialog dialog = UI.Get<OpenFileDialog>(form, "open" + kind + "ImageFileDialog");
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
                RTUBlueUpgrade form = Start(1, 1);
                UI.Get<TextBox>(form, "textBox1WireImagePath").Text = Image(1024);

                var texts = UI.Click(form, "buttonUpload1Wire_Click");

                Assert.Equal(new[] { "RTU at address 1 successfully upgraded" }, texts);
                Assert.Contains("1 US 57", units.Log);
                form.Close();
            }
        }

        [Fact]
        public void UpgradeRejectsAMissingOrOversizedImage()
        {
            RTUBlueUpgrade form = Start(1, 1);
            UI.Get<TextBox>(form, "textBoxRTUImagePath").Text = "/tmp/no-such-image.bin";
            UI.Get<TextBox>(form, "textBox1WireImagePath").Text = Image(RVS1.Upgrade.UpgradeFile.MaxSize(RVS1.Upgrade.UpgradeFile.ImageType.OW_IMAGE) + 1);

            Assert.Equal(new[] { "Invalid file path" }, UI.Click(form, "buttonUpgradeRTU_Click"));
            Assert.Equal(new[] { "Invalid file path" }, UI.Click(form, "buttonUpload1Wire_Click"));
            form.Close();
        }

        [Fact]
        public void UpgradeWithNoRtuInRangeFails()
        {
            using (Units units = new Units("7"))
            {
                RTUBlueUpgrade form = Start(1, 2);
                UI.Get<TextBox>(form, "textBoxRTUImagePath").Text = Image(100);

                Assert.Equal(new[] { "Upgrade Failed: Could not find any RTUs" }, UI.Click(form, "buttonUpgradeRTU_Click"));
                Assert.DoesNotContain(units.Log, l => l.Contains(" US "));
                form.Close();
            }
        }

        [Fact]
        public void UpgradeReportsAUnitThatStopsAnswering()
        {
            using (Units units = new Units("1"))
            {
                RTUBlueUpgrade form = Start(1, 3);
                UI.Get<TextBox>(form, "textBoxRTUImagePath").Text = Image(100);
                bool stopped = false;

                var texts = UI.Click(form, "buttonUpgradeRTU_Click", f =>
                {
                    if (!stopped && f is RVS1.Upgrade.ProgressForm && UI.Get<Label>(f, "upgradeLabel").Text.EndsWith("Found at: 1"))
                    {
                        units.Signal("STOP");
                        stopped = true;
                    }
                });

                Assert.Equal(new[] { "Error Reading RTU.. Timed out." }, texts);
                form.Close();
            }
        }

        [Fact]
        public void LostPacketIsFoundAndResent()
        {
            using (Units units = new Units("1 --lose 1"))
            {
                RTUBlueUpgrade form = Start(1, 1);
                UI.Get<TextBox>(form, "textBoxRTUImagePath").Text = Image(3000);

                var texts = UI.Click(form, "buttonUpgradeRTU_Click");

                Assert.Equal(new[] { "RTU at address 1 successfully upgraded" }, texts);
                Assert.Contains("1 UD 0001", units.Log);
                form.Close();
            }
        }

        [Fact]
        public void CancelStopsTheRunAndSetsUnitsBackToTheBroadcastSpeed()
        {
            using (Units units = new Units("1"))
            {
                RTUBlueUpgrade form = Start(1, 3);
                UI.Get<TextBox>(form, "textBoxRTUImagePath").Text = Image(100);

                var texts = UI.Click(form, "buttonUpgradeRTU_Click", f =>
                {
                    if (f is RVS1.Upgrade.ProgressForm && UI.Get<Label>(f, "upgradeLabel").Text.StartsWith("Scanning"))
                        UI.Get<Button>(f, "cancelButton").PerformClick();
                });

                Assert.Empty(texts);
                Assert.DoesNotContain(units.Log, l => l.Contains(" US "));
                Assert.Equal("254 WB 05", units.Log.Last());
                form.Close();
            }
        }
    }
}
