/*
 * Shows a fixed-size, centred progress window with a status label, a progress bar and a Cancel
 * button, and exposes the bar and label so a derived class can update them while it works.
 * Pressing Cancel, or Escape since the button is the form's CancelButton, only sets a flag that
 * the owner must poll through IsCancelled.
 */
using System;
using System.Windows.Forms;

namespace RTU_Blue_Upgrade.RVS1.Upgrade
{
  public class ProgressForm : Form
  {
    public ProgressBar progressBar
    {
      get
      {
        return upgradeProgressBar;
      }
    }

    public Label statusLabel
    {
      get
      {
        return upgradeLabel;
      }
    }
    private ProgressBar upgradeProgressBar;
    private Label upgradeLabel;
    private Button cancelButton;
    /// <summary>
    /// Set by the Cancel click and never cleared, so once true IsCancelled stays true for the life
    /// of the form.
    /// </summary>
    private bool cancelled = false;

    #region Windows Form Designer generated code

    ///<summary>
    /// Required designer variable.
    ///</summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Constructor for this dialog
    /// </summary>
    public ProgressForm()
    {
      //
      // Required for Windows Form Designer support
      //
     
      InitializeComponent();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      cancelled = true;
    }

    public bool IsCancelled
    {
      get
      {
        return cancelled;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// This method is required for Windows Forms designer support. Do not change the method contents
    /// inside the source code editor. The Forms designer might not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
      this.upgradeProgressBar = new System.Windows.Forms.ProgressBar();
      this.upgradeLabel = new System.Windows.Forms.Label();
      this.cancelButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // upgradeProgressBar
      // 
      this.upgradeProgressBar.Location = new System.Drawing.Point(32, 66);
      this.upgradeProgressBar.Name = "upgradeProgressBar";
      this.upgradeProgressBar.Size = new System.Drawing.Size(330, 23);
      this.upgradeProgressBar.TabIndex = 0;
      this.upgradeProgressBar.UseWaitCursor = true;
      // 
      // upgradeLabel
      // 
      this.upgradeLabel.AutoSize = true;
      this.upgradeLabel.Location = new System.Drawing.Point(32, 20);
      this.upgradeLabel.Name = "upgradeLabel";
      this.upgradeLabel.Size = new System.Drawing.Size(78, 13);
      this.upgradeLabel.TabIndex = 1;
      this.upgradeLabel.Text = "UpgradeStatus";
      this.upgradeLabel.UseWaitCursor = true;
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(307, 106);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // ProgressForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(394, 141);
      this.ControlBox = false;
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.upgradeLabel);
      this.Controls.Add(this.upgradeProgressBar);
      this.MaximizeBox = false;
      this.Name = "ProgressForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "RTU Blue Upgrade Progress";
      this.UseWaitCursor = true;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
