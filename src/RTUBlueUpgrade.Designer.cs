namespace RTU_Blue_Upgrade
{
    partial class RTUBlueUpgrade
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RTUBlueUpgrade));
            this.UpgradeConfig = new System.Windows.Forms.GroupBox();
            this.numericUpDownRtuMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRtuMin = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonAdvanced = new System.Windows.Forms.Button();
            this.checkBoxBaudIncrease = new System.Windows.Forms.CheckBox();
            this.buttonUpload1Wire = new System.Windows.Forms.Button();
            this.buttonUpgradeRTU = new System.Windows.Forms.Button();
            this.buttonBrowse1WireImage = new System.Windows.Forms.Button();
            this.buttonBrowseRTUImage = new System.Windows.Forms.Button();
            this.textBox1WireImagePath = new System.Windows.Forms.TextBox();
            this.textBoxRTUImagePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comPortList = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.openRTUImageFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.open1WireImageFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.normenixLogo = new System.Windows.Forms.PictureBox();
            this.UpgradeConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRtuMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRtuMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.normenixLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // UpgradeConfig
            // 
            this.UpgradeConfig.Controls.Add(this.numericUpDownRtuMax);
            this.UpgradeConfig.Controls.Add(this.numericUpDownRtuMin);
            this.UpgradeConfig.Controls.Add(this.label4);
            this.UpgradeConfig.Controls.Add(this.label3);
            this.UpgradeConfig.Controls.Add(this.buttonAdvanced);
            this.UpgradeConfig.Controls.Add(this.checkBoxBaudIncrease);
            this.UpgradeConfig.Controls.Add(this.buttonUpload1Wire);
            this.UpgradeConfig.Controls.Add(this.buttonUpgradeRTU);
            this.UpgradeConfig.Controls.Add(this.buttonBrowse1WireImage);
            this.UpgradeConfig.Controls.Add(this.buttonBrowseRTUImage);
            this.UpgradeConfig.Controls.Add(this.textBox1WireImagePath);
            this.UpgradeConfig.Controls.Add(this.textBoxRTUImagePath);
            this.UpgradeConfig.Controls.Add(this.label2);
            this.UpgradeConfig.Controls.Add(this.label1);
            this.UpgradeConfig.Controls.Add(this.comPortList);
            this.UpgradeConfig.Controls.Add(this.label6);
            this.UpgradeConfig.Location = new System.Drawing.Point(12, 145);
            this.UpgradeConfig.Name = "UpgradeConfig";
            this.UpgradeConfig.Size = new System.Drawing.Size(517, 122);
            this.UpgradeConfig.TabIndex = 7;
            this.UpgradeConfig.TabStop = false;
            this.UpgradeConfig.VisibleChanged += new System.EventHandler(this.UpgradeConfig_VisibleChanged);
            // 
            // numericUpDownRtuMax
            // 
            this.numericUpDownRtuMax.Location = new System.Drawing.Point(346, 19);
            this.numericUpDownRtuMax.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownRtuMax.Maximum = new decimal(new int[] {
            253,
            0,
            0,
            0});
            this.numericUpDownRtuMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRtuMax.Name = "numericUpDownRtuMax";
            this.numericUpDownRtuMax.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownRtuMax.TabIndex = 15;
            this.numericUpDownRtuMax.Value = new decimal(new int[] {
            253,
            0,
            0,
            0});
            this.numericUpDownRtuMax.ValueChanged += new System.EventHandler(this.numericUpDownRtuMax_ValueChanged);
            // 
            // numericUpDownRtuMin
            // 
            this.numericUpDownRtuMin.Location = new System.Drawing.Point(276, 19);
            this.numericUpDownRtuMin.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDownRtuMin.Maximum = new decimal(new int[] {
            253,
            0,
            0,
            0});
            this.numericUpDownRtuMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRtuMin.Name = "numericUpDownRtuMin";
            this.numericUpDownRtuMin.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownRtuMin.TabIndex = 13;
            this.numericUpDownRtuMin.Value = new decimal(new int[] {
            253,
            0,
            0,
            0});
            this.numericUpDownRtuMin.ValueChanged += new System.EventHandler(this.numericUpDownRtuMin_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(318, 22);
            this.label4.Margin = new System.Windows.Forms.Padding(1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(206, 22);
            this.label3.Margin = new System.Windows.Forms.Padding(1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "RTU From:";
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.Location = new System.Drawing.Point(424, 92);
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Size = new System.Drawing.Size(87, 23);
            this.buttonAdvanced.TabIndex = 12;
            this.buttonAdvanced.Text = "Commands";
            this.buttonAdvanced.UseVisualStyleBackColor = true;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // checkBoxBaudIncrease
            // 
            this.checkBoxBaudIncrease.AutoSize = true;
            this.checkBoxBaudIncrease.Checked = true;
            this.checkBoxBaudIncrease.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBaudIncrease.Location = new System.Drawing.Point(424, 21);
            this.checkBoxBaudIncrease.Name = "checkBoxBaudIncrease";
            this.checkBoxBaudIncrease.Size = new System.Drawing.Size(86, 17);
            this.checkBoxBaudIncrease.TabIndex = 11;
            this.checkBoxBaudIncrease.Text = "Up Baudrate";
            this.checkBoxBaudIncrease.UseVisualStyleBackColor = true;
            // 
            // buttonUpload1Wire
            // 
            this.buttonUpload1Wire.Location = new System.Drawing.Point(424, 67);
            this.buttonUpload1Wire.Name = "buttonUpload1Wire";
            this.buttonUpload1Wire.Size = new System.Drawing.Size(87, 23);
            this.buttonUpload1Wire.TabIndex = 10;
            this.buttonUpload1Wire.Text = "Upload 1-Wire";
            this.buttonUpload1Wire.UseVisualStyleBackColor = true;
            this.buttonUpload1Wire.Click += new System.EventHandler(this.buttonUpload1Wire_Click);
            // 
            // buttonUpgradeRTU
            // 
            this.buttonUpgradeRTU.Location = new System.Drawing.Point(424, 42);
            this.buttonUpgradeRTU.Name = "buttonUpgradeRTU";
            this.buttonUpgradeRTU.Size = new System.Drawing.Size(87, 23);
            this.buttonUpgradeRTU.TabIndex = 9;
            this.buttonUpgradeRTU.Text = "Upgrade RTU";
            this.buttonUpgradeRTU.UseVisualStyleBackColor = true;
            this.buttonUpgradeRTU.Click += new System.EventHandler(this.buttonUpgradeRTU_Click);
            // 
            // buttonBrowse1WireImage
            // 
            this.buttonBrowse1WireImage.Location = new System.Drawing.Point(392, 69);
            this.buttonBrowse1WireImage.Name = "buttonBrowse1WireImage";
            this.buttonBrowse1WireImage.Size = new System.Drawing.Size(26, 20);
            this.buttonBrowse1WireImage.TabIndex = 8;
            this.buttonBrowse1WireImage.Text = "...";
            this.buttonBrowse1WireImage.UseVisualStyleBackColor = true;
            this.buttonBrowse1WireImage.Click += new System.EventHandler(this.buttonBrowse1WireImage_Click);
            // 
            // buttonBrowseRTUImage
            // 
            this.buttonBrowseRTUImage.Location = new System.Drawing.Point(392, 44);
            this.buttonBrowseRTUImage.Name = "buttonBrowseRTUImage";
            this.buttonBrowseRTUImage.Size = new System.Drawing.Size(26, 21);
            this.buttonBrowseRTUImage.TabIndex = 7;
            this.buttonBrowseRTUImage.Text = "...";
            this.buttonBrowseRTUImage.UseVisualStyleBackColor = true;
            this.buttonBrowseRTUImage.Click += new System.EventHandler(this.buttonBrowseRTUImage_Click);
            // 
            // textBox1WireImagePath
            // 
            this.textBox1WireImagePath.Location = new System.Drawing.Point(162, 69);
            this.textBox1WireImagePath.Name = "textBox1WireImagePath";
            this.textBox1WireImagePath.Size = new System.Drawing.Size(224, 20);
            this.textBox1WireImagePath.TabIndex = 6;
            // 
            // textBoxRTUImagePath
            // 
            this.textBoxRTUImagePath.Location = new System.Drawing.Point(89, 44);
            this.textBoxRTUImagePath.Name = "textBoxRTUImagePath";
            this.textBoxRTUImagePath.Size = new System.Drawing.Size(297, 20);
            this.textBoxRTUImagePath.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 72);
            this.label2.Margin = new System.Windows.Forms.Padding(6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "1-Wire Expansion Image";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.CausesValidation = false;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 47);
            this.label1.Margin = new System.Windows.Forms.Padding(6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "RTU Image";
            // 
            // comPortList
            // 
            this.comPortList.FormattingEnabled = true;
            this.comPortList.Location = new System.Drawing.Point(94, 19);
            this.comPortList.Name = "comPortList";
            this.comPortList.Size = new System.Drawing.Size(94, 21);
            this.comPortList.TabIndex = 2;
            this.comPortList.SelectedIndexChanged += new System.EventHandler(this.comPortList_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 22);
            this.label6.Margin = new System.Windows.Forms.Padding(6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "RS-485 Port";
            // 
            // serialPort
            // 
            this.serialPort.ReadTimeout = 2000;
            this.serialPort.WriteTimeout = 2000;
            // 
            // openRTUImageFileDialog
            // 
            this.openRTUImageFileDialog.FileName = "RTU_Blue.bin";
            this.openRTUImageFileDialog.Title = "Select RTU Blue Image";
            // 
            // open1WireImageFileDialog
            // 
            this.open1WireImageFileDialog.FileName = "1WireModule.bin";
            this.open1WireImageFileDialog.Title = "Select 1-Wire Expander Image";
            // 
            // normenixLogo
            // 
            this.normenixLogo.Image = global::RTU_Blue_Upgrade.Properties.Resources.normenixLogo;
            this.normenixLogo.Location = new System.Drawing.Point(12, 12);
            this.normenixLogo.Name = "normenixLogo";
            this.normenixLogo.Size = new System.Drawing.Size(386, 127);
            this.normenixLogo.TabIndex = 1;
            this.normenixLogo.TabStop = false;
            // 
            // RTUBlueUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 279);
            this.Controls.Add(this.UpgradeConfig);
            this.Controls.Add(this.normenixLogo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(555, 317);
            this.MinimumSize = new System.Drawing.Size(555, 317);
            this.Name = "RTUBlueUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RTU Blue Upgrade";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RTUBlueUpgrade_FormClosing);
            this.Load += new System.EventHandler(this.RTUBlueUpgrade_Load);
            this.UpgradeConfig.ResumeLayout(false);
            this.UpgradeConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRtuMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRtuMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.normenixLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox normenixLogo;
        private System.Windows.Forms.GroupBox UpgradeConfig;
        private System.Windows.Forms.ComboBox comPortList;
        private System.Windows.Forms.Label label6;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonBrowse1WireImage;
        private System.Windows.Forms.Button buttonBrowseRTUImage;
        private System.Windows.Forms.TextBox textBox1WireImagePath;
        private System.Windows.Forms.TextBox textBoxRTUImagePath;
        private System.Windows.Forms.OpenFileDialog openRTUImageFileDialog;
        private System.Windows.Forms.OpenFileDialog open1WireImageFileDialog;
        private System.Windows.Forms.Button buttonUpload1Wire;
        private System.Windows.Forms.Button buttonUpgradeRTU;
        private System.Windows.Forms.CheckBox checkBoxBaudIncrease;
        private System.Windows.Forms.Button buttonAdvanced;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownRtuMax;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownRtuMin;
    }
}
