/*
 * A dialog that sends single RVS1 commands over a serial port handed in by the caller to the unit
 * whose address is set in the numeric box, and shows each reply in a label or drop-down. Most
 * buttons go through CmdSendRecv, which stamps the destination, runs the exchange and turns
 * failures into message boxes and an empty string. The serial scan fills cableMap together with
 * two combo boxes, index by index, and the selection handlers keep those three in step. Changing
 * the RTU address clears all three. The port is opened on load only if it was closed, and is
 * closed on exit only in that case.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
namespace RTU_Blue_Upgrade {


public partial class CommandsWindow: Form {
  /// <summary>
  /// Port passed in by the caller; every command in this window, and the sniffer, uses it.
  /// </summary>
  SerialPort serialPort;
  /// <summary>
  /// Set by the load step when it found the port closed, so FormClosed closes the port only in that
  /// case.
  /// </summary>
  bool closeSerial = false;
  private struct CableMap { public byte CableNum, SensorNum; }
  /// <summary>
  /// Entry i lines up with item i of comboBoxTN and comboBoxCB as filled by buttonTN_Click.
  /// </summary>
  CableMap[] cableMap;

  public CommandsWindow(SerialPort serialPort) {
    InitializeComponent();
    this.serialPort = serialPort;
    cableMap = new CableMap[0];
    comboBoxBaud.Text = serialPort.BaudRate.ToString();

    // A changed Value fires numericRtuAddress_ValueChanged, which saves the address again and
    // clears the still-empty map lists. A saved value outside 1..65535 makes NumericUpDown throw.
    numericRtuAddress.Value=RTU_Blue_Upgrade.Properties.Settings.Default.lastRTUAddr;
  }

  private void CommandsWindow_Load(object sender, EventArgs e) {
    if (!serialPort.IsOpen) {
      // On an I/O or access failure the user is told and the form is closed.
      try          { serialPort.Open(); }
      catch (System.IO.IOException)         { MessageBox.Show("Invalid COM port"); Close(); }
      catch (System.UnauthorizedAccessException)      { MessageBox.Show(serialPort.PortName + " port in use"); Close(); }
      closeSerial = true;
    }


    toolTip.SetToolTip(comboBoxCB, "Sensor Index");
    toolTip.SetToolTip(numericUpDownCableNum, "Cable Number");
    toolTip.SetToolTip(numericUpDownSensorNum, "Sensor Number");


  }

  private void CommandsWindow_FormClosed(object sender, FormClosedEventArgs e) {
    if (closeSerial) serialPort.Close();
  }


  /// <summary>
  /// Sets the command's destination to the current RTU address, sends it and waits for the reply. A
  /// timeout or any other exception is shown in a message box and yields an empty string, so
  /// callers can put the result straight into a label.
  /// </summary>
  private string CmdSendRecv(RVS1.Command cmd) {
    string response = "";
    try {
      cmd.Destination = (ushort) numericRtuAddress.Value;
      cmd.SendRecv(serialPort);
      response = cmd.ResponseString();
    } catch (System.TimeoutException) { MessageBox.Show("Command Timed Out"); }
    catch (Exception exc) { MessageBox.Show("Error: "+exc.Message); }
    return response;
  }

  /// <summary>
  /// Example: "12.5 13_0 a,b " splits into "12.5", "13_0", "a,b" and an empty piece. The empty
  /// piece is dropped and the rest become "12.5", "13 0" and "a, b". The first item is shown. An
  /// empty reply leaves the combo blank.
  /// </summary>
  private void ResponseToCombo(string resp, ComboBox combo) {
    string[] vals = resp.Split(' ');
    vals = vals.Where(x => !string.IsNullOrEmpty(x)).ToArray();
    vals = vals.Select(x => x.Replace("_", " ")).ToArray();
    vals = vals.Select(x => x.Replace(",", ", ")).ToArray();
    combo.Text = "";
    combo.Items.Clear();
    combo.Items.AddRange(vals);
    if (combo.Items.Count > 0) {
      combo.Text = combo.Items[0].ToString();
    }
  }

  private void buttonID_Click(object sender, EventArgs e) {
    labelID.Text = "";
    labelID.Text = CmdSendRecv(new RVS1.Commands.ID());
  }

  private void buttonEV_Click(object sender, EventArgs e) {
    labelEV.Text = "";
    labelEV.Text = CmdSendRecv(new RVS1.Commands.EV());
  }

  private void buttonSE_Click(object sender, EventArgs e) {
    ResponseToCombo(CmdSendRecv(new RVS1.Commands.SendTemps()), comboBoxSE);
  }

  private void buttonSH_Click(object sender, EventArgs e) {
    ResponseToCombo(CmdSendRecv(new RVS1.Commands.SendHumidities()), comboBoxSH);
  }

  private void buttonSP_Click(object sender, EventArgs e) {
    ResponseToCombo(CmdSendRecv(new RVS1.Commands.SendPressures()), comboBoxSP);
  }

  private void buttonWE_Click(object sender, EventArgs e) {
    ResponseToCombo(CmdSendRecv(new RVS1.Commands.SendWeather()), comboBoxWE);
  }

  private void buttonSD_Click(object sender, EventArgs e) {
    labelSD.Text = "";
    labelSD.Text = CmdSendRecv(new RVS1.Commands.SendDigitals());
  }

  private void buttonCS_Click(object sender, EventArgs e) {
    labelCS.Text = "";
    labelCS.Text = CmdSendRecv(new RVS1.Commands.ClearCOS());
  }

  private void buttonRS_Click(object sender, EventArgs e) {
    labelRS.Text = "";
    labelRS.Text = CmdSendRecv(new RVS1.Commands.Reset());
  }

  private void buttonRW_Click(object sender, EventArgs e) {
    labelRW.Text = "";
    labelRW.Text = CmdSendRecv(new RVS1.Commands.RelayWrite(checkBoxCH1.Checked, checkBoxCH2.Checked));
  }

  private void buttonSN_Click(object sender, EventArgs e) {
    labelSN.Text = "";
    labelSN.Text = CmdSendRecv(new RVS1.Commands.SendChNum());
  }

  private void buttonSG_Click(object sender, EventArgs e) {
    labelSG.Text = "";
    labelSG.Text = CmdSendRecv(new RVS1.Commands.SendPressureAnalogs());
  }

  private void buttonID2_Click(object sender, EventArgs e) {
    // ID2 requests use 0xFFFE as destination, so temporarily switch rtu id to 0xFFFE
    decimal addr = numericRtuAddress.Value;
    labelID2.Text = "";
    // Changing Value fires numericRtuAddress_ValueChanged, so the broadcast address is saved to
    // settings and the cable map lists are cleared. Restoring the old value below saves it again.
    numericRtuAddress.Value = RVS1.Header.BroadcastAddress;
    labelID2.Text = CmdSendRecv(new RVS1.Commands.ID2());
    numericRtuAddress.Value = addr;
  }

  private void buttonWA_Click(object sender, EventArgs e) {
    labelWA.Text = "";
    labelWA.Text = CmdSendRecv(new RVS1.Commands.WriteAddress((ushort)numericWA.Value));
  }

  private void buttonWB_Click(object sender, EventArgs e) {
    RVS1.Commands.ChangeBaud.Baud baud;
    // Only the two listed rates are sent; any other text sends nothing. The reply is ignored, and
    // the local port rate is left as it is.
    if (comboBoxWB.Text == "9600")    baud = RVS1.Commands.ChangeBaud.Baud.B9600;
    else if (comboBoxWB.Text == "115200")    baud = RVS1.Commands.ChangeBaud.Baud.B115200;
    else return;

    CmdSendRecv(new RVS1.Commands.ChangeBaud(baud));
  }

  private void buttonTN_Click(object sender, EventArgs e) {
    comboBoxTN.Items.Clear();
    comboBoxTN.Text = "";
    comboBoxCB.Items.Clear();
    comboBoxCB.Text = "";

    try {
      // Polls each cable map index until the unit returns a blank response, so the loop normally
      // ends well before 0xffff. A timeout or a corrupt reply also ends the scan, and whatever
      // was read before it stays in place.
      for (ushort indx = 0; indx < 0xffff; ++indx) {
        // Sent directly rather than through CmdSendRecv, so a timeout or CRC error reaches the
        // outer catch instead of a message box.
        RVS1.Commands.SendSerial sendSerial = new RVS1.Commands.SendSerial(indx);
        sendSerial.Destination = (ushort)numericRtuAddress.Value;
        sendSerial.SendRecv(serialPort);

        // empty string responce means the index is empty
        if (sendSerial.ResponseString().Trim().Length == 0) {
          break;
        }

        // Grows by one each pass, so the entry for this index exists before it is filled.
        Array.Resize(ref cableMap, indx + 1);
        cableMap[indx].CableNum = sendSerial.CableNum;
        cableMap[indx].SensorNum = sendSerial.SensorNum;

        // Index 3 gives " 3." followed by the reply with underscores turned into spaces and commas
        // into ", ".
        string txt = indx.ToString().PadLeft(2) + ".";
        txt += sendSerial.ResponseString().Replace("_", " ").Replace(",", ", ");

        comboBoxTN.Items.Add(txt);
        comboBoxCB.Items.Add(indx.ToString());
        Thread.Sleep(10);
      }
    } catch (System.TimeoutException) { } catch (Utilities.CRCException) { }

    if (comboBoxTN.Items.Count > 0) {
      // Selecting the first line fires comboBoxTN_SelectedIndexChanged, which selects index 0 in
      // comboBoxCB too.
      comboBoxTN.SelectedIndex = 0;
    }
  }

  private void comboBoxTN_SelectedIndexChanged(object sender, EventArgs e) {
    // The guard keeps the index inside comboBoxCB, whose item count can differ from comboBoxTN's.
    if (comboBoxTN.SelectedIndex < comboBoxCB.Items.Count)
      comboBoxCB.SelectedIndex = comboBoxTN.SelectedIndex;
  }

  private void buttonCB_Click(object sender, EventArgs e) {
    // With no index picked nothing is sent. A non-empty reply is treated as an error and shown as
    // a popup for 3 seconds. An empty reply clears the tooltip.
    if (comboBoxCB.SelectedIndex < 0) return;
    // The numeric boxes range from 0 to 255, so the byte casts keep the value.
    string response = CmdSendRecv(new RVS1.Commands.WriteCableMap((ushort)comboBoxCB.SelectedIndex, (byte)numericUpDownCableNum.Value, (byte)numericUpDownSensorNum.Value));

    // pop up an error tool tip if failed
    if (response.Length > 0)
      toolTip.Show(response, buttonCB, 3000);
    else
      toolTip.SetToolTip(buttonCB, "");
  }

  private void comboBoxCB_SelectedIndexChanged(object sender, EventArgs e) {
    // change the numeric values,
    // and change the txtbox to keep in sych
    if (comboBoxCB.SelectedIndex >= 0 && comboBoxCB.SelectedIndex < cableMap.Length) {
      numericUpDownCableNum.Value = cableMap[comboBoxCB.SelectedIndex].CableNum;
      numericUpDownSensorNum.Value = cableMap[comboBoxCB.SelectedIndex].SensorNum;
    }else {
      // 0xff is shown when the selected index has no entry read from the unit.
      numericUpDownCableNum.Value = 0xff;
      numericUpDownSensorNum.Value = 0xff;
    }

    if (comboBoxCB.SelectedIndex >= 0 && comboBoxCB.SelectedIndex < comboBoxTN.Items.Count)
      comboBoxTN.Text = comboBoxTN.Items[comboBoxCB.SelectedIndex].ToString();
  }

  private void buttonPC_Click(object sender, EventArgs e) {
    labelPC.Text = "";
    labelPC.Text = CmdSendRecv(new RVS1.Commands.SyncCableMap());
  }

  private void comboBoxBaud_SelectedIndexChanged(object sender, EventArgs e) {
    try {
      // A value that does not parse leaves the port at its old rate and shows a message.
      serialPort.BaudRate = Int32.Parse(comboBoxBaud.Text);
    } catch { MessageBox.Show("Failed to set baud to: " + comboBoxBaud.Text); }
  }

  /// <summary>
  /// Each address change is saved at once. The map read from the previous unit is discarded, since
  /// its indexes belong to that unit.
  /// </summary>
  private void numericRtuAddress_ValueChanged(object sender, EventArgs e) {
    RTU_Blue_Upgrade.Properties.Settings.Default.lastRTUAddr = (ushort)numericRtuAddress.Value;
    RTU_Blue_Upgrade.Properties.Settings.Default.Save();

    comboBoxCB.Items.Clear();
    comboBoxCB.Text = "";
    comboBoxTN.Items.Clear();
    comboBoxTN.Text = "";
    Array.Resize(ref cableMap, 0);
  }

  private void buttonSniff_Click(object sender, EventArgs e) {
    // Opened as a modal dialog on the same port, so this window waits until it closes.
    Sniffer sniffer = new Sniffer(serialPort);
    sniffer.ShowDialog(this);
  }


}
}
