namespace RTU_Blue_Upgrade {
  partial class CommandsWindow {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsWindow));
      this.buttonID = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.numericRtuAddress = new System.Windows.Forms.NumericUpDown();
      this.labelID = new System.Windows.Forms.Label();
      this.buttonSE = new System.Windows.Forms.Button();
      this.comboBoxSE = new System.Windows.Forms.ComboBox();
      this.comboBoxSH = new System.Windows.Forms.ComboBox();
      this.buttonSH = new System.Windows.Forms.Button();
      this.comboBoxSP = new System.Windows.Forms.ComboBox();
      this.buttonSP = new System.Windows.Forms.Button();
      this.comboBoxWE = new System.Windows.Forms.ComboBox();
      this.buttonWE = new System.Windows.Forms.Button();
      this.labelSD = new System.Windows.Forms.Label();
      this.buttonSD = new System.Windows.Forms.Button();
      this.labelCS = new System.Windows.Forms.Label();
      this.buttonCS = new System.Windows.Forms.Button();
      this.labelRS = new System.Windows.Forms.Label();
      this.buttonRS = new System.Windows.Forms.Button();
      this.labelRW = new System.Windows.Forms.Label();
      this.buttonRW = new System.Windows.Forms.Button();
      this.labelSG = new System.Windows.Forms.Label();
      this.buttonSG = new System.Windows.Forms.Button();
      this.labelSN = new System.Windows.Forms.Label();
      this.buttonSN = new System.Windows.Forms.Button();
      this.labelID2 = new System.Windows.Forms.Label();
      this.buttonID2 = new System.Windows.Forms.Button();
      this.buttonWA = new System.Windows.Forms.Button();
      this.numericWA = new System.Windows.Forms.NumericUpDown();
      this.buttonWB = new System.Windows.Forms.Button();
      this.comboBoxWB = new System.Windows.Forms.ComboBox();
      this.checkBoxCH1 = new System.Windows.Forms.CheckBox();
      this.checkBoxCH2 = new System.Windows.Forms.CheckBox();
      this.labelWA = new System.Windows.Forms.Label();
      this.comboBoxBaud = new System.Windows.Forms.ComboBox();
      this.buttonTN = new System.Windows.Forms.Button();
      this.comboBoxTN = new System.Windows.Forms.ComboBox();
      this.buttonCB = new System.Windows.Forms.Button();
      this.labelPC = new System.Windows.Forms.Label();
      this.buttonPC = new System.Windows.Forms.Button();
      this.numericUpDownCableNum = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownSensorNum = new System.Windows.Forms.NumericUpDown();
      this.comboBoxCB = new System.Windows.Forms.ComboBox();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.buttonSniff = new System.Windows.Forms.Button();
      this.labelEV = new System.Windows.Forms.Label();
      this.buttonEV = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericRtuAddress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericWA)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCableNum)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensorNum)).BeginInit();
      this.SuspendLayout();
      //
      // buttonID
      //
      this.buttonID.Location = new System.Drawing.Point(10, 41);
      this.buttonID.Name = "buttonID";
      this.buttonID.Size = new System.Drawing.Size(87, 23);
      this.buttonID.TabIndex = 13;
      this.buttonID.Text = "ID";
      this.buttonID.UseVisualStyleBackColor = true;
      this.buttonID.Click += new System.EventHandler(this.buttonID_Click);
      //
      // label6
      //
      this.label6.AutoSize = true;
      this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label6.Location = new System.Drawing.Point(15, 15);
      this.label6.Margin = new System.Windows.Forms.Padding(6);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(82, 13);
      this.label6.TabIndex = 14;
      this.label6.Text = "RTU Address";
      //
      // numericRtuAddress
      //
      this.numericRtuAddress.Location = new System.Drawing.Point(107, 13);
      this.numericRtuAddress.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.numericRtuAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numericRtuAddress.Name = "numericRtuAddress";
      this.numericRtuAddress.Size = new System.Drawing.Size(61, 20);
      this.numericRtuAddress.TabIndex = 15;
      this.numericRtuAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.numericRtuAddress.ValueChanged += new System.EventHandler(this.numericRtuAddress_ValueChanged);
      //
      // labelID
      //
      this.labelID.AutoSize = true;
      this.labelID.Location = new System.Drawing.Point(104, 46);
      this.labelID.Name = "labelID";
      this.labelID.Size = new System.Drawing.Size(10, 13);
      this.labelID.TabIndex = 17;
      this.labelID.Text = " ";
      //
      // buttonSE
      //
      this.buttonSE.Location = new System.Drawing.Point(10, 98);
      this.buttonSE.Name = "buttonSE";
      this.buttonSE.Size = new System.Drawing.Size(87, 23);
      this.buttonSE.TabIndex = 18;
      this.buttonSE.Text = "SE-Temps";
      this.buttonSE.UseVisualStyleBackColor = true;
      this.buttonSE.Click += new System.EventHandler(this.buttonSE_Click);
      //
      // comboBoxSE
      //
      this.comboBoxSE.DropDownWidth = 210;
      this.comboBoxSE.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxSE.FormattingEnabled = true;
      this.comboBoxSE.Location = new System.Drawing.Point(107, 99);
      this.comboBoxSE.MaxDropDownItems = 50;
      this.comboBoxSE.Name = "comboBoxSE";
      this.comboBoxSE.Size = new System.Drawing.Size(147, 21);
      this.comboBoxSE.TabIndex = 20;
      //
      // comboBoxSH
      //
      this.comboBoxSH.DropDownWidth = 210;
      this.comboBoxSH.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxSH.FormattingEnabled = true;
      this.comboBoxSH.Location = new System.Drawing.Point(107, 128);
      this.comboBoxSH.MaxDropDownItems = 50;
      this.comboBoxSH.Name = "comboBoxSH";
      this.comboBoxSH.Size = new System.Drawing.Size(147, 21);
      this.comboBoxSH.TabIndex = 22;
      //
      // buttonSH
      //
      this.buttonSH.Location = new System.Drawing.Point(10, 127);
      this.buttonSH.Name = "buttonSH";
      this.buttonSH.Size = new System.Drawing.Size(87, 23);
      this.buttonSH.TabIndex = 21;
      this.buttonSH.Text = "SH-Humidities";
      this.buttonSH.UseVisualStyleBackColor = true;
      this.buttonSH.Click += new System.EventHandler(this.buttonSH_Click);
      //
      // comboBoxSP
      //
      this.comboBoxSP.DropDownWidth = 210;
      this.comboBoxSP.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxSP.FormattingEnabled = true;
      this.comboBoxSP.Location = new System.Drawing.Point(107, 156);
      this.comboBoxSP.MaxDropDownItems = 50;
      this.comboBoxSP.Name = "comboBoxSP";
      this.comboBoxSP.Size = new System.Drawing.Size(147, 21);
      this.comboBoxSP.TabIndex = 24;
      //
      // buttonSP
      //
      this.buttonSP.Location = new System.Drawing.Point(10, 154);
      this.buttonSP.Name = "buttonSP";
      this.buttonSP.Size = new System.Drawing.Size(87, 23);
      this.buttonSP.TabIndex = 23;
      this.buttonSP.Text = "SP-Pressures";
      this.buttonSP.UseVisualStyleBackColor = true;
      this.buttonSP.Click += new System.EventHandler(this.buttonSP_Click);
      //
      // comboBoxWE
      //
      this.comboBoxWE.DropDownWidth = 210;
      this.comboBoxWE.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxWE.FormattingEnabled = true;
      this.comboBoxWE.Location = new System.Drawing.Point(107, 184);
      this.comboBoxWE.MaxDropDownItems = 50;
      this.comboBoxWE.Name = "comboBoxWE";
      this.comboBoxWE.Size = new System.Drawing.Size(147, 21);
      this.comboBoxWE.TabIndex = 26;
      //
      // buttonWE
      //
      this.buttonWE.Location = new System.Drawing.Point(10, 183);
      this.buttonWE.Name = "buttonWE";
      this.buttonWE.Size = new System.Drawing.Size(87, 23);
      this.buttonWE.TabIndex = 25;
      this.buttonWE.Text = "WE-Hum Ch2";
      this.buttonWE.UseVisualStyleBackColor = true;
      this.buttonWE.Click += new System.EventHandler(this.buttonWE_Click);
      //
      // labelSD
      //
      this.labelSD.AutoSize = true;
      this.labelSD.Location = new System.Drawing.Point(104, 217);
      this.labelSD.Name = "labelSD";
      this.labelSD.Size = new System.Drawing.Size(10, 13);
      this.labelSD.TabIndex = 28;
      this.labelSD.Text = " ";
      //
      // buttonSD
      //
      this.buttonSD.Location = new System.Drawing.Point(10, 212);
      this.buttonSD.Name = "buttonSD";
      this.buttonSD.Size = new System.Drawing.Size(87, 23);
      this.buttonSD.TabIndex = 27;
      this.buttonSD.Text = "SD-Inputs";
      this.buttonSD.UseVisualStyleBackColor = true;
      this.buttonSD.Click += new System.EventHandler(this.buttonSD_Click);
      //
      // labelCS
      //
      this.labelCS.AutoSize = true;
      this.labelCS.Location = new System.Drawing.Point(104, 246);
      this.labelCS.Name = "labelCS";
      this.labelCS.Size = new System.Drawing.Size(10, 13);
      this.labelCS.TabIndex = 30;
      this.labelCS.Text = " ";
      //
      // buttonCS
      //
      this.buttonCS.Location = new System.Drawing.Point(10, 241);
      this.buttonCS.Name = "buttonCS";
      this.buttonCS.Size = new System.Drawing.Size(87, 23);
      this.buttonCS.TabIndex = 29;
      this.buttonCS.Text = "CS-Clear CoS";
      this.buttonCS.UseVisualStyleBackColor = true;
      this.buttonCS.Click += new System.EventHandler(this.buttonCS_Click);
      //
      // labelRS
      //
      this.labelRS.AutoSize = true;
      this.labelRS.Location = new System.Drawing.Point(104, 449);
      this.labelRS.Name = "labelRS";
      this.labelRS.Size = new System.Drawing.Size(10, 13);
      this.labelRS.TabIndex = 32;
      this.labelRS.Text = " ";
      //
      // buttonRS
      //
      this.buttonRS.Location = new System.Drawing.Point(10, 444);
      this.buttonRS.Name = "buttonRS";
      this.buttonRS.Size = new System.Drawing.Size(87, 23);
      this.buttonRS.TabIndex = 31;
      this.buttonRS.Text = "RS-Reset";
      this.buttonRS.UseVisualStyleBackColor = true;
      this.buttonRS.Click += new System.EventHandler(this.buttonRS_Click);
      //
      // labelRW
      //
      this.labelRW.AutoSize = true;
      this.labelRW.Location = new System.Drawing.Point(183, 275);
      this.labelRW.Name = "labelRW";
      this.labelRW.Size = new System.Drawing.Size(10, 13);
      this.labelRW.TabIndex = 34;
      this.labelRW.Text = " ";
      //
      // buttonRW
      //
      this.buttonRW.Location = new System.Drawing.Point(10, 270);
      this.buttonRW.Name = "buttonRW";
      this.buttonRW.Size = new System.Drawing.Size(87, 23);
      this.buttonRW.TabIndex = 33;
      this.buttonRW.Text = "RW-Outputs";
      this.buttonRW.UseVisualStyleBackColor = true;
      this.buttonRW.Click += new System.EventHandler(this.buttonRW_Click);
      //
      // labelSG
      //
      this.labelSG.AutoSize = true;
      this.labelSG.Location = new System.Drawing.Point(104, 304);
      this.labelSG.Name = "labelSG";
      this.labelSG.Size = new System.Drawing.Size(10, 13);
      this.labelSG.TabIndex = 36;
      this.labelSG.Text = " ";
      //
      // buttonSG
      //
      this.buttonSG.Location = new System.Drawing.Point(10, 299);
      this.buttonSG.Name = "buttonSG";
      this.buttonSG.Size = new System.Drawing.Size(87, 23);
      this.buttonSG.TabIndex = 35;
      this.buttonSG.Text = "SG-Pressures";
      this.buttonSG.UseVisualStyleBackColor = true;
      this.buttonSG.Click += new System.EventHandler(this.buttonSG_Click);
      //
      // labelSN
      //
      this.labelSN.AutoSize = true;
      this.labelSN.Location = new System.Drawing.Point(104, 333);
      this.labelSN.Name = "labelSN";
      this.labelSN.Size = new System.Drawing.Size(10, 13);
      this.labelSN.TabIndex = 38;
      this.labelSN.Text = " ";
      //
      // buttonSN
      //
      this.buttonSN.Location = new System.Drawing.Point(10, 328);
      this.buttonSN.Name = "buttonSN";
      this.buttonSN.Size = new System.Drawing.Size(87, 23);
      this.buttonSN.TabIndex = 37;
      this.buttonSN.Text = "SN-Ch Count";
      this.buttonSN.UseVisualStyleBackColor = true;
      this.buttonSN.Click += new System.EventHandler(this.buttonSN_Click);
      //
      // labelID2
      //
      this.labelID2.AutoSize = true;
      this.labelID2.Location = new System.Drawing.Point(104, 362);
      this.labelID2.Name = "labelID2";
      this.labelID2.Size = new System.Drawing.Size(10, 13);
      this.labelID2.TabIndex = 40;
      this.labelID2.Text = " ";
      //
      // buttonID2
      //
      this.buttonID2.Location = new System.Drawing.Point(10, 357);
      this.buttonID2.Name = "buttonID2";
      this.buttonID2.Size = new System.Drawing.Size(87, 23);
      this.buttonID2.TabIndex = 39;
      this.buttonID2.Text = "ID2-Read Addr";
      this.buttonID2.UseVisualStyleBackColor = true;
      this.buttonID2.Click += new System.EventHandler(this.buttonID2_Click);
      //
      // buttonWA
      //
      this.buttonWA.Location = new System.Drawing.Point(10, 386);
      this.buttonWA.Name = "buttonWA";
      this.buttonWA.Size = new System.Drawing.Size(87, 23);
      this.buttonWA.TabIndex = 41;
      this.buttonWA.Text = "WA-Write Addr";
      this.buttonWA.UseVisualStyleBackColor = true;
      this.buttonWA.Click += new System.EventHandler(this.buttonWA_Click);
      //
      // numericWA
      //
      this.numericWA.Location = new System.Drawing.Point(107, 389);
      this.numericWA.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.numericWA.Name = "numericWA";
      this.numericWA.Size = new System.Drawing.Size(50, 20);
      this.numericWA.TabIndex = 42;
      this.numericWA.Value = new decimal(new int[] { 1, 0, 0, 0 });
      //
      // buttonWB
      //
      this.buttonWB.Location = new System.Drawing.Point(10, 415);
      this.buttonWB.Name = "buttonWB";
      this.buttonWB.Size = new System.Drawing.Size(87, 23);
      this.buttonWB.TabIndex = 43;
      this.buttonWB.Text = "WB-Baud";
      this.buttonWB.UseVisualStyleBackColor = true;
      this.buttonWB.Click += new System.EventHandler(this.buttonWB_Click);
      //
      // comboBoxWB
      //
      this.comboBoxWB.FormattingEnabled = true;
      this.comboBoxWB.Items.AddRange(new object[] {
            "115200",
            "9600"});
      this.comboBoxWB.Location = new System.Drawing.Point(107, 417);
      this.comboBoxWB.MaxDropDownItems = 50;
      this.comboBoxWB.Name = "comboBoxWB";
      this.comboBoxWB.Size = new System.Drawing.Size(147, 21);
      this.comboBoxWB.Sorted = true;
      this.comboBoxWB.TabIndex = 44;
      //
      // checkBoxCH1
      //
      this.checkBoxCH1.AutoSize = true;
      this.checkBoxCH1.Location = new System.Drawing.Point(107, 276);
      this.checkBoxCH1.Name = "checkBoxCH1";
      this.checkBoxCH1.Size = new System.Drawing.Size(32, 17);
      this.checkBoxCH1.TabIndex = 45;
      this.checkBoxCH1.Text = "1";
      this.checkBoxCH1.UseVisualStyleBackColor = true;
      //
      // checkBoxCH2
      //
      this.checkBoxCH2.AutoSize = true;
      this.checkBoxCH2.Location = new System.Drawing.Point(145, 276);
      this.checkBoxCH2.Name = "checkBoxCH2";
      this.checkBoxCH2.Size = new System.Drawing.Size(32, 17);
      this.checkBoxCH2.TabIndex = 46;
      this.checkBoxCH2.Text = "2";
      this.checkBoxCH2.UseVisualStyleBackColor = true;
      //
      // labelWA
      //
      this.labelWA.AutoSize = true;
      this.labelWA.Location = new System.Drawing.Point(174, 391);
      this.labelWA.Name = "labelWA";
      this.labelWA.Size = new System.Drawing.Size(10, 13);
      this.labelWA.TabIndex = 47;
      this.labelWA.Text = " ";
      //
      // comboBoxBaud
      //
      this.comboBoxBaud.FormattingEnabled = true;
      this.comboBoxBaud.Items.AddRange(new object[] {
            "115200",
            "9600"});
      this.comboBoxBaud.Location = new System.Drawing.Point(174, 12);
      this.comboBoxBaud.MaxDropDownItems = 50;
      this.comboBoxBaud.Name = "comboBoxBaud";
      this.comboBoxBaud.Size = new System.Drawing.Size(80, 21);
      this.comboBoxBaud.Sorted = true;
      this.comboBoxBaud.TabIndex = 48;
      this.comboBoxBaud.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaud_SelectedIndexChanged);
      //
      // buttonTN
      //
      this.buttonTN.Location = new System.Drawing.Point(10, 473);
      this.buttonTN.Name = "buttonTN";
      this.buttonTN.Size = new System.Drawing.Size(87, 23);
      this.buttonTN.TabIndex = 49;
      this.buttonTN.Text = "TN-Read S/Ns";
      this.buttonTN.UseVisualStyleBackColor = true;
      this.buttonTN.Click += new System.EventHandler(this.buttonTN_Click);
      //
      // comboBoxTN
      //
      this.comboBoxTN.DropDownWidth = 380;
      this.comboBoxTN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxTN.FormattingEnabled = true;
      this.comboBoxTN.Location = new System.Drawing.Point(107, 473);
      this.comboBoxTN.MaxDropDownItems = 50;
      this.comboBoxTN.Name = "comboBoxTN";
      this.comboBoxTN.Size = new System.Drawing.Size(147, 21);
      this.comboBoxTN.TabIndex = 50;
      this.comboBoxTN.SelectedIndexChanged += new System.EventHandler(this.comboBoxTN_SelectedIndexChanged);
      //
      // buttonCB
      //
      this.buttonCB.Location = new System.Drawing.Point(10, 502);
      this.buttonCB.Name = "buttonCB";
      this.buttonCB.Size = new System.Drawing.Size(87, 23);
      this.buttonCB.TabIndex = 51;
      this.buttonCB.Text = "CB-Set Map";
      this.buttonCB.UseVisualStyleBackColor = true;
      this.buttonCB.Click += new System.EventHandler(this.buttonCB_Click);
      //
      // labelPC
      //
      this.labelPC.AutoSize = true;
      this.labelPC.Location = new System.Drawing.Point(104, 536);
      this.labelPC.Name = "labelPC";
      this.labelPC.Size = new System.Drawing.Size(10, 13);
      this.labelPC.TabIndex = 54;
      this.labelPC.Text = " ";
      //
      // buttonPC
      //
      this.buttonPC.Location = new System.Drawing.Point(10, 531);
      this.buttonPC.Name = "buttonPC";
      this.buttonPC.Size = new System.Drawing.Size(87, 23);
      this.buttonPC.TabIndex = 53;
      this.buttonPC.Text = "PC-Sync Map";
      this.buttonPC.UseVisualStyleBackColor = true;
      this.buttonPC.Click += new System.EventHandler(this.buttonPC_Click);
      //
      // numericUpDownCableNum
      //
      this.numericUpDownCableNum.Location = new System.Drawing.Point(172, 502);
      this.numericUpDownCableNum.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.numericUpDownCableNum.Name = "numericUpDownCableNum";
      this.numericUpDownCableNum.Size = new System.Drawing.Size(38, 20);
      this.numericUpDownCableNum.TabIndex = 55;
      this.numericUpDownCableNum.Value = new decimal(new int[] { 255, 0, 0, 0 });
      //
      // numericUpDownSensorNum
      //
      this.numericUpDownSensorNum.Location = new System.Drawing.Point(216, 502);
      this.numericUpDownSensorNum.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.numericUpDownSensorNum.Name = "numericUpDownSensorNum";
      this.numericUpDownSensorNum.Size = new System.Drawing.Size(38, 20);
      this.numericUpDownSensorNum.TabIndex = 56;
      this.numericUpDownSensorNum.Value = new decimal(new int[] { 255, 0, 0, 0 });
      //
      // comboBoxCB
      //
      this.comboBoxCB.DropDownWidth = 50;
      this.comboBoxCB.FormattingEnabled = true;
      this.comboBoxCB.Location = new System.Drawing.Point(107, 502);
      this.comboBoxCB.MaxDropDownItems = 50;
      this.comboBoxCB.Name = "comboBoxCB";
      this.comboBoxCB.Size = new System.Drawing.Size(50, 21);
      this.comboBoxCB.TabIndex = 57;
      this.comboBoxCB.SelectedIndexChanged += new System.EventHandler(this.comboBoxCB_SelectedIndexChanged);
      //
      // toolTip
      //
      this.toolTip.ShowAlways = true;
      //
      // buttonSniff
      //
      this.buttonSniff.Location = new System.Drawing.Point(10, 560);
      this.buttonSniff.Name = "buttonSniff";
      this.buttonSniff.Size = new System.Drawing.Size(87, 23);
      this.buttonSniff.TabIndex = 58;
      this.buttonSniff.Text = "Sniffer";
      this.buttonSniff.UseVisualStyleBackColor = true;
      this.buttonSniff.Click += new System.EventHandler(this.buttonSniff_Click);
      //
      // labelEV
      //
      this.labelEV.AutoSize = true;
      this.labelEV.Location = new System.Drawing.Point(104, 75);
      this.labelEV.Name = "labelEV";
      this.labelEV.Size = new System.Drawing.Size(10, 13);
      this.labelEV.TabIndex = 60;
      this.labelEV.Text = " ";
      //
      // buttonEV
      //
      this.buttonEV.Location = new System.Drawing.Point(10, 70);
      this.buttonEV.Name = "buttonEV";
      this.buttonEV.Size = new System.Drawing.Size(87, 23);
      this.buttonEV.TabIndex = 59;
      this.buttonEV.Text = "EV-Exp. Ver";
      this.buttonEV.UseVisualStyleBackColor = true;
      this.buttonEV.Click += new System.EventHandler(this.buttonEV_Click);
      //
      // CommandsWindow
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(266, 592);
      this.Controls.Add(this.labelEV);
      this.Controls.Add(this.buttonEV);
      this.Controls.Add(this.buttonSniff);
      this.Controls.Add(this.comboBoxCB);
      this.Controls.Add(this.numericUpDownSensorNum);
      this.Controls.Add(this.numericUpDownCableNum);
      this.Controls.Add(this.labelPC);
      this.Controls.Add(this.buttonPC);
      this.Controls.Add(this.buttonCB);
      this.Controls.Add(this.comboBoxTN);
      this.Controls.Add(this.buttonTN);
      this.Controls.Add(this.comboBoxBaud);
      this.Controls.Add(this.labelWA);
      this.Controls.Add(this.checkBoxCH2);
      this.Controls.Add(this.checkBoxCH1);
      this.Controls.Add(this.comboBoxWB);
      this.Controls.Add(this.buttonWB);
      this.Controls.Add(this.numericWA);
      this.Controls.Add(this.buttonWA);
      this.Controls.Add(this.labelID2);
      this.Controls.Add(this.buttonID2);
      this.Controls.Add(this.labelSN);
      this.Controls.Add(this.buttonSN);
      this.Controls.Add(this.labelSG);
      this.Controls.Add(this.buttonSG);
      this.Controls.Add(this.labelRW);
      this.Controls.Add(this.buttonRW);
      this.Controls.Add(this.labelRS);
      this.Controls.Add(this.buttonRS);
      this.Controls.Add(this.labelCS);
      this.Controls.Add(this.buttonCS);
      this.Controls.Add(this.labelSD);
      this.Controls.Add(this.buttonSD);
      this.Controls.Add(this.comboBoxWE);
      this.Controls.Add(this.buttonWE);
      this.Controls.Add(this.comboBoxSP);
      this.Controls.Add(this.buttonSP);
      this.Controls.Add(this.comboBoxSH);
      this.Controls.Add(this.buttonSH);
      this.Controls.Add(this.comboBoxSE);
      this.Controls.Add(this.buttonSE);
      this.Controls.Add(this.labelID);
      this.Controls.Add(this.numericRtuAddress);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.buttonID);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "CommandsWindow";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "CommandsWindow";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommandsWindow_FormClosed);
      this.Load += new System.EventHandler(this.CommandsWindow_Load);
      ((System.ComponentModel.ISupportInitialize)(this.numericRtuAddress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericWA)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCableNum)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensorNum)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Button buttonID;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.NumericUpDown numericRtuAddress;
    private System.Windows.Forms.Label labelID;
    private System.Windows.Forms.Button buttonSE;
    private System.Windows.Forms.ComboBox comboBoxSE;
    private System.Windows.Forms.ComboBox comboBoxSH;
    private System.Windows.Forms.Button buttonSH;
    private System.Windows.Forms.ComboBox comboBoxSP;
    private System.Windows.Forms.Button buttonSP;
    private System.Windows.Forms.ComboBox comboBoxWE;
    private System.Windows.Forms.Button buttonWE;
    private System.Windows.Forms.Label labelSD;
    private System.Windows.Forms.Button buttonSD;
    private System.Windows.Forms.Label labelCS;
    private System.Windows.Forms.Button buttonCS;
    private System.Windows.Forms.Label labelRS;
    private System.Windows.Forms.Button buttonRS;
    private System.Windows.Forms.Label labelRW;
    private System.Windows.Forms.Button buttonRW;
    private System.Windows.Forms.Label labelSG;
    private System.Windows.Forms.Button buttonSG;
    private System.Windows.Forms.Label labelSN;
    private System.Windows.Forms.Button buttonSN;
    private System.Windows.Forms.Label labelID2;
    private System.Windows.Forms.Button buttonID2;
    private System.Windows.Forms.Button buttonWA;
    private System.Windows.Forms.NumericUpDown numericWA;
    private System.Windows.Forms.Button buttonWB;
    private System.Windows.Forms.ComboBox comboBoxWB;
    private System.Windows.Forms.CheckBox checkBoxCH1;
    private System.Windows.Forms.CheckBox checkBoxCH2;
    private System.Windows.Forms.Label labelWA;
    private System.Windows.Forms.ComboBox comboBoxBaud;
    private System.Windows.Forms.Button buttonTN;
    private System.Windows.Forms.ComboBox comboBoxTN;
    private System.Windows.Forms.Button buttonCB;
    private System.Windows.Forms.Label labelPC;
    private System.Windows.Forms.Button buttonPC;
    private System.Windows.Forms.NumericUpDown numericUpDownCableNum;
    private System.Windows.Forms.NumericUpDown numericUpDownSensorNum;
    private System.Windows.Forms.ComboBox comboBoxCB;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Button buttonSniff;
    private System.Windows.Forms.Label labelEV;
    private System.Windows.Forms.Button buttonEV;
  }
}
