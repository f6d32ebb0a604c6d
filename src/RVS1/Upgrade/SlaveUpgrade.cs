/*
 * Runs a firmware upgrade of slave units on a serial bus while reporting progress in the inherited
 * window. Run opens the port, shows the window and calls RunUpgradeCommands. That method
 * broadcasts a baud change, scans an address range to fill the slave list and puts each slave in
 * upgrade mode. It then broadcasts every image packet, checks each slave's image CRC, resends bad
 * packets and sends the completion command. The port's baud rate, the slave list and the latency
 * measured during the scan are state that later steps depend on, and ProcessEvents turns a Cancel
 * press into an OperationCanceledException.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using RTU_Blue_Upgrade.RVS1.Commands;
using RTU_Blue_Upgrade.RVS1.Upgrade;
using RTU_Blue_Upgrade.Utilities;
using Baud = RTU_Blue_Upgrade.RVS1.Commands.ChangeBaud.Baud;
using System.Threading;

namespace RTU_Blue_Upgrade.RVS1.Upgrade
{
  /// <summary>
  /// Executes the RTU &amp; OW upgrade process
  /// </summary>
  class SlaveUpgrade : ProgressForm
  {
    // Min time expected for the slaves to process packets (ms)
    private const long MinSlaveLatencyMs = 40;
    
    /// <summary>
    /// Its BaudRate is switched by several methods, so each step runs at whatever rate the previous
    /// step left set.
    /// </summary>
    private SerialPort serialPort;

    /// <summary>
    /// Filled by FindSlaves and read by every later step; FindSlaves clears it first, so a list
    /// assigned through Slaves before Run is cleared and refilled by the scan.
    /// </summary>
    List<byte> slaves;

    UpgradeFile upgradeFile;

    private bool increaseBaud = false;

    /// <summary>
    /// Longest reply time seen during the scan, never below MinSlaveLatencyMs; used as the pause
    /// after each broadcast packet.
    /// </summary>
    private long maxSlaveLatencyMs = 0;

    public SlaveUpgrade(SerialPort serialPort, UpgradeFile upgradeFile, bool increaseBaud)
      : base()
    {
      this.serialPort = serialPort;
      this.upgradeFile = upgradeFile;
      this.increaseBaud = increaseBaud;
      this.maxSlaveLatencyMs = MinSlaveLatencyMs;
      this.slaves = new List<byte>();
    }

    public void Run()
    {
      // An already-open port is used as is; an opening failure shows a message and closes the
      // window before any command is sent.
      if (!serialPort.IsOpen)
      {
        try
        {
          serialPort.Open();
        }
        catch (IOException)
        {
          MessageBox.Show("Invalid COM port");
          this.Close();
          return;
        }
        catch (UnauthorizedAccessException)
        {
          MessageBox.Show(serialPort.PortName + " port in use");
          this.Close();
          return;
        }
      }

      Show(Application.OpenForms[0]);
      progressBar.Minimum = 1;
      progressBar.Value = progressBar.Minimum;
      progressBar.Step = 1;

      ProcessEvents();

      try
      {
        RunUpgradeCommands();
      }
      finally
      {
        // Runs even when an exception escapes, and closes the port even if it was already open
        // when Run started.
        Close();
        serialPort.Close();
      }
    }

    public List<byte> Slaves
    {
      get
      {
        return slaves;
      }
      set
      {
        slaves = value;
      }
    }

    private void RunUpgradeCommands()
    {
      try
      {
      //Set the RTUS to 115k
      serialPort.BaudRate = 115200;
      ChangeSlaveBauds(Baud.B115200, true);

      serialPort.BaudRate = 9600;
      FindSlaves();
                  
      // With no replies the upgrade stops before any slave is put into upgrade mode.
      if(slaves.Count == 0)
      {
        UpgradeFailedMessage("Upgrade Failed: Could not find any RTUs");
        return;
      }
      
      EnterUpgradeMode();
      if(increaseBaud)
      {
        ChangeSlaveBauds(Baud.B460800);
        serialPort.BaudRate = 115200;
      }
                  
      SendUpgradeData();
      // Verification runs before completion, so corrupt packets are resent before the completion
      // command carries the whole-image CRC.
      VerifyFixUpgrade();

      FinalizeUpgrade();
      ProcessEvents();
      Thread.Sleep(2000);
      }
      catch(TimeoutException)
      {
        // A timeout in any step skips all remaining steps; a cancel is swallowed without a
        // message.
        UpgradeFailedMessage("Error Reading RTU.. Timed out.");
      }
      catch(OperationCanceledException) { }

      // Reached after success, timeout or cancel; the broadcast path of ChangeSlaveBauds never
      // calls ProcessEvents, so this restore still runs after Cancel was pressed.
      if (increaseBaud)
      {
        ChangeSlaveBauds(Baud.B115200, true);
        serialPort.BaudRate = 9600;
      }
    }

    private void FindSlaves()
    {
      ID id = new ID();

      int originalTimeout = serialPort.ReadTimeout;
      int slaveScanTimeout = (int)Properties.Settings.Default.slaveScanTimeoutMS;
      byte minSlaveAddress = Properties.Settings.Default.slaveMinAddress;
      byte maxSlaveAddress = Properties.Settings.Default.slaveMaxAddress;
      // Declared once per scan, so the 10 CRC retries are shared by all addresses rather than
      // counted per slave.
      int maxCrcErrors = 10; // Maxxed out at 10 retries on CRC errors for a single slave
      
      Stopwatch slaveLatency = new Stopwatch();      

      //Set the com ports receive timeout to the scan timeout
      serialPort.ReadTimeout = slaveScanTimeout;

      ProcessEvents();
      maxSlaveLatencyMs = MinSlaveLatencyMs; // Should be 40 by default
      slaves.Clear();
      for (byte addr = minSlaveAddress; addr <= maxSlaveAddress; addr ++)
      {
        statusLabel.Text = "Scanning: " + addr + "\nRTUs Found at: " + String.Join(" ", slaves.ToArray());
        ProcessEvents();
        id.Destination = addr;

        try
        {
          slaveLatency.Reset();
          slaveLatency.Start();
          id.SendRecv(serialPort);
          // Timing stops only for an RTU Blue reply; any other reply skips the address without
          // recording it.
          if (id.ResponseIsRtuBlue())
          {
            slaveLatency.Stop();                           
          }
          else
          {
            continue;
          }
        }
        catch (TimeoutException)
        {
          continue;
        }
        catch (CRCException)
        {
          // Decrementing addr cancels the loop's addr++, so the same address is polled again: a
          // CRC error at 5 sets addr to 4, and the next pass polls 5 again.
          if (maxCrcErrors-- > 0)
            addr--;
          continue;
        }

        // Example: a reply after 65 ms raises the limit from 40 to 65, which then paces every
        // broadcast packet.
        if(slaveLatency.ElapsedMilliseconds > maxSlaveLatencyMs )
          maxSlaveLatencyMs = slaveLatency.ElapsedMilliseconds;

        slaves.Add(addr);
      }
      // Puts back the caller's timeout once the scan completes, so later commands use it instead
      // of the scan timeout.
      serialPort.ReadTimeout = originalTimeout;
    }

    private void ChangeSlaveBauds(Baud baud)
    {
      ChangeSlaveBauds(baud, false);
    }

    private void ChangeSlaveBauds(Baud baud, bool broadcast)
    {
      ChangeBaud command = new ChangeBaud(baud);
      ID id = new ID();
      int originalBaud = serialPort.BaudRate;
      int newBaud = (baud == Baud.B115200) ? 115200 : 9600;
      statusLabel.Text = "Changing Bauds...";

      try
      {
        // A broadcast gets no reply, so a fixed 300 ms wait is all that separates it from the next
        // command.
        if (broadcast)
        {
          command.Destination = Header.BroadcastAddress;
          command.Send(serialPort);
          Thread.Sleep(300);
        }
        else
        {
          foreach (byte addr in slaves)
          {
            command.Destination = addr;

            command.SendRecv(serialPort);
            // A non-AK reply only shows a message; the port is still switched and the loop
            // continues.
            if (!command.ResponseIsAK())
              UpgradeFailedMessage("Failed to change baudrate");

            serialPort.BaudRate = newBaud;
            ProcessEvents();
            Thread.Sleep(50);

            // Probes the slave at the new rate, toggling the rate if it does not answer, then the
            // port goes back to the original rate before the next slave is addressed.
            SetToSlaveBaud(addr);
            serialPort.BaudRate = originalBaud;
          }
        }

      }
      catch (Exception)
      {
        // Any exception, including the OperationCanceledException from ProcessEvents, is reported
        // here and the method returns normally, so the upgrade carries on.
        UpgradeFailedMessage("Failed to change baudrate");
      }

      statusLabel.Text += "Done";
    }

    private void EnterUpgradeMode()
    {
      UpgradeStart upgradeStart;

      string preString = "Entering Upgrade mode... ";
      statusLabel.Text = preString;
      
      // The image type picks the upgrade mode; any other type throws an ArgumentException, which
      // RunUpgradeCommands does not catch.
      if (upgradeFile.Type == UpgradeFile.ImageType.RTU_IMAGE)
        upgradeStart = new UpgradeStart(UpgradeStart.Mode.RTU_UPGRADE);
      else if(upgradeFile.Type == UpgradeFile.ImageType.OW_IMAGE)
        upgradeStart = new UpgradeStart(UpgradeStart.Mode.OW_UPDATE);
      else
        throw new ArgumentException("Invalid upgrade File");

      foreach (byte addr in slaves)
      {
        statusLabel.Text = preString + "RTU @" + addr;
        upgradeStart.Destination = addr;
        try
        {
          upgradeStart.SendRecv(serialPort);
        }
        catch (TimeoutException)
        {
          statusLabel.Text += " timed out, trying again in 2 seconds....";
          ProcessEvents();
          Thread.Sleep(2000);
          ProcessEvents();
          // Only one retry: a second timeout propagates to RunUpgradeCommands and ends the
          // upgrade.
          upgradeStart.SendRecv(serialPort);
        }
      }

      statusLabel.Text += "Done";
    }

    private void SendUpgradeData()
    {
      // One step per packet plus one for FinalizeUpgrade.
      progressBar.Maximum = upgradeFile.Packets.Count + 1;

      for (ushort i = 0; i < upgradeFile.Packets.Count; i++)
      {
        statusLabel.Text = "Sending packet: " + (i + 1) + " / " + upgradeFile.Packets.Count;
        ProcessEvents();
        // Sent to all slaves at once and no reply is read, so the sleep below is the only pacing
        // between packets.
        SendUpgradePacket(i, Header.BroadcastAddress);
        progressBar.PerformStep();

        // Wait maximum slave latency, not ideal time but good enough
        Thread.Sleep((int)maxSlaveLatencyMs);
      }
    }

    /// <summary>
    /// Send the upgrade data packet with the given number
    /// </summary>
    /// <param name="pktNum"></param>
    /// <param name="slaveAddr"></param>
    private void SendUpgradePacket(ushort pktNum, ushort slaveAddr)
    {
      // PacketsRem counts the packets after this one: with 10 packets, packet 3 reports 6.
      UpgradeData upgradeCmd = new UpgradeData(upgradeFile.Packets[pktNum])
      {
        Destination = slaveAddr,
        PacketNum = pktNum,
        PacketsRem = (ushort)(upgradeFile.Packets.Count - pktNum - 1)
      };
      upgradeCmd.Send(serialPort);
    }

    /// <summary>
    /// Sends the upgrade complete command to the slaves
    /// </summary>
    private void FinalizeUpgrade()
    {
      // The CRC covers the whole padded image, the same value VerifyFixUpgrade compares against.
      UpradeComplete command = new UpradeComplete(CRC32.Calculate(upgradeFile.Data));
      statusLabel.Text = "Finalizing Upgrade...";
      
      foreach (byte addr in slaves)
      {
        command.Destination = addr;

        try
        {
          command.SendRecv(serialPort);
        }
        catch (Exception e) when (e is TimeoutException || e is System.IO.IOException)
        {
          // The command may still hold the last unit's reply, so none is read for this unit.
          MessageBox.Show("Timed out while finalizing upgrade for RTU at " + addr, "Error");
          continue;
        }

        // If the Response is AK, print successful, else print failed.
        if (command.ResponseIsAK())
        {
          MessageBox.Show("RTU at address " + addr + " successfully upgraded");
        }
        else
        {
          MessageBox.Show("Upgrade Failed for RTU at address " + addr, "Error");
        }
      }

      statusLabel.Text += "Done";
      progressBar.PerformStep();
    }

    /// <summary>
    /// Validates the upgrade by comparing programmed CRC and the uploaded file's CRC
    /// </summary>
    private void VerifyFixUpgrade()
    {
      UpgradeValidate command = new UpgradeValidate(UpgradeValidate.PacketNumAll);
      uint upCrc = 0;
      uint fileCRC;
      bool success = false;
      int retries = 0;
      fileCRC = CRC32.Calculate(upgradeFile.Data);
      upCrc = fileCRC - 1;
      
      // Check whole thing first
      foreach (byte slave in slaves)
      {
        statusLabel.Text = "Verifying upgrade for slave: " + slave;
        ProcessEvents();
        command.Destination = slave;
        retries = 0;
        success = false;

        // Up to 5 attempts; a failed probe still uses one, and send errors are ignored, so only
        // the count limits the loop.
        while (retries < 5 && !success)
        {
          if (!SetToSlaveBaud(slave))
          {
            // Swap line rate and try again.
          }
          else // Send command
          {
            try
            {
              command.SendRecv(serialPort);
              success = true;
            }
            catch
            {
              // Ignore errors for this.
            }
          }

          retries++;
        }

        if (!success)
        {
          MessageBox.Show("Timed out while verifying upgrade for RTU at " + slave, "Error");
          continue;
        }

        // CRC of the whole programmed image as reported by the slave for PacketNumAll.
        upCrc = command.ResponsePacketCRC();

        if (fileCRC != upCrc)
        {
          // Checks packets one by one; after a resend p-- rechecks the same packet, up to 5 resends
          // of one packet, after which the unit is left to fail at finalization.
          int resends = 0;
          for (ushort p = 0; p < upgradeFile.Packets.Count; p++)
          {
            statusLabel.Text = "Upgrade for slave: " + slave + " corrupted. Scanning for corrupt packet";
            ProcessEvents();

            // A timeout inside VerifyUpgradePacket is not caught here and ends the whole upgrade
            // through RunUpgradeCommands.
            if (!VerifyUpgradePacket(p, slave))
            {
              statusLabel.Text = "Upgrade for slave: " + slave + " corrupted. Resending packet " + p;
              Debug.WriteLine("Upgrade for slave: " + slave + " corrupted. Resending packet " + p);
              ProcessEvents();

              // Resnd the packet restart the verify command
              try
              {
                SendUpgradePacket(p, slave);
                Thread.Sleep((int)maxSlaveLatencyMs);
                command.SendRecv(serialPort);
                command.SendRecv(serialPort);
              }
              catch
              {
                MessageBox.Show("Timed out while resending packet for RTU at " + slave, "Error");
                break;
              }

              upCrc = command.ResponsePacketCRC();

              // Whole image now matches, or this packet was resent 5 times; the remaining packets are
              // not checked.
              if (fileCRC == upCrc || ++resends == 5)
              {
                break;
              }

              // Because p is a ushort, p-- at packet 0 wraps to 65535 and the loop's p++ wraps it
              // back to 0, so packet 0 is rechecked as well.
              p--;
            }
            else
              resends = 0;
          }
        }
      }
    }


    /// <summary>
    /// Validates the Programmed upgrade
    /// </summary>
    private bool VerifyUpgradePacket(int pktNum, byte slaveAddr)
    {
      // Asks the slave for the CRC of one packet and compares it with the CRC of the same padded
      // 1024-byte packet in the file; send or receive errors propagate to the caller.
      UpgradeValidate command = new UpgradeValidate((ushort)pktNum);
      command.Destination = slaveAddr;

      // Return false if the response doesn't match.
      command.SendRecv(serialPort);
      uint upCrc = command.ResponsePacketCRC();
      uint packetCrc = CRC32.Calculate(upgradeFile.Packets[pktNum]);
      if (packetCrc != upCrc)
      {
        return false;
      }
      else
      {
        return true;
      }
    }


    /// <summary>
    /// Probes with an ID request at the current rate, then at the other of 115200 and 9600, leaving
    /// the port at the rate that answered; if both fail it is toggled again. Example: port at
    /// 115200 and slave at 9600, so the first request fails, the port moves to 9600, the second
    /// request succeeds and true is returned.
    /// </summary>
    private bool SetToSlaveBaud(byte slaveAddr)
    {
      ID command = new ID();
      command.Destination = slaveAddr;
      // Try the current baud first
      bool success = false;
      try
      {
        command.SendRecv(serialPort);
        success = true;
      }
      catch
      {
        // Toggle the baud and try again
        if (serialPort.BaudRate == 115200)
          serialPort.BaudRate = 9600;
        else
          serialPort.BaudRate = 115200;
      }

      if (!success)
      {
        try
        {
          command.SendRecv(serialPort);
          success = true;
        }
        catch
        {
          // Neither clocking is correct.. 
          if (serialPort.BaudRate == 115200)
            serialPort.BaudRate = 9600;
          else
            serialPort.BaudRate = 115200;
          success = false;
        }
      }
      return success;
    }

    private void UpgradeFailedMessage(string message)
    {
      // Only shows a modal message owned by this window; the caller decides whether to stop.
      MessageBox.Show(this, message, "Upgrade Failed");
    }

    private void ProcessEvents()
    {
      // DoEvents lets the Cancel click run; since the flag is never cleared, every call after a
      // cancel throws again.
      Application.DoEvents();
      if (IsCancelled)
      {
        throw new OperationCanceledException();
      }
    }
  }
}
