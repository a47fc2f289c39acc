partial class SettingsDialog
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Label panelPositionLabel;
	private System.Windows.Forms.ComboBox panelPositionComboBox;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button cancelButton;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.panelPositionLabel = new System.Windows.Forms.Label();
		this.panelPositionComboBox = new System.Windows.Forms.ComboBox();
		this.okButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// panelPositionLabel
		// 
		this.panelPositionLabel.AutoSize = true;
		this.panelPositionLabel.Location = new System.Drawing.Point(12, 15);
		this.panelPositionLabel.Name = "panelPositionLabel";
		this.panelPositionLabel.Text = "Panel position";
		// 
		// panelPositionComboBox
		// 
		this.panelPositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.panelPositionComboBox.Items.AddRange(new object[] {
			"INST_DME_PM",
			"AUX_DME_PM"});
		this.panelPositionComboBox.Location = new System.Drawing.Point(110, 12);
		this.panelPositionComboBox.Name = "panelPositionComboBox";
		this.panelPositionComboBox.Size = new System.Drawing.Size(150, 21);
		this.panelPositionComboBox.TabIndex = 0;
		// 
		// okButton
		// 
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(104, 48);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 1;
		this.okButton.Text = "OK";
		this.okButton.Click += new System.EventHandler(this.OkButton_Click);
		// 
		// cancelButton
		// 
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(185, 48);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = "Cancel";
		// 
		// SettingsDialog
		// 
		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(272, 83);
		this.Controls.Add(this.panelPositionLabel);
		this.Controls.Add(this.panelPositionComboBox);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SettingsDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "DME Data Editor";
		this.TopMost = true;
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
