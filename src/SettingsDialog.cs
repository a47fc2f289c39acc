using System;
using System.Windows.Forms;

using Utility;

/// <summary>
/// The DME data editor: picks the panel position, whose buttons drive the gauge.
/// </summary>
public partial class SettingsDialog : Form
{
	public SettingsDialog()
	{
		InitializeComponent();
		panelPositionComboBox.SelectedItem = IniFiles.ReadInstrumentIni("InstrumentPanel", "INST_DME_PM") ?? "INST_DME_PM";
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		IniFiles.WriteInstrumentIni("InstrumentPanel", "INST_DME_PM", (string)panelPositionComboBox.SelectedItem);
	}
}
