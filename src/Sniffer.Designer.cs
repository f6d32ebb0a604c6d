namespace RTU_Blue_Upgrade
{
    partial class Sniffer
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

        private void InitializeComponent()
        {
            this.listBoxSniffLog = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxSniffLog
            // 
            this.listBoxSniffLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSniffLog.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxSniffLog.FormattingEnabled = true;
            this.listBoxSniffLog.HorizontalScrollbar = true;
            this.listBoxSniffLog.Location = new System.Drawing.Point(0, 0);
            this.listBoxSniffLog.Name = "listBoxSniffLog";
            this.listBoxSniffLog.ScrollAlwaysVisible = true;
            this.listBoxSniffLog.Size = new System.Drawing.Size(903, 370);
            this.listBoxSniffLog.TabIndex = 0;
            this.listBoxSniffLog.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.listBoxSniffLog_ControlAdded);
            // 
            // Sniffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 370);
            this.Controls.Add(this.listBoxSniffLog);
            this.Name = "Sniffer";
            this.Text = "Sniffer - USE AT YOUR OWN RISK - feature not completed.";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Sniffer_FormClosing);
            this.Load += new System.EventHandler(this.Sniffer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxSniffLog;
    }
}
