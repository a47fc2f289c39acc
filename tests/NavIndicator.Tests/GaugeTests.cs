/*
 * Drives the whole gauge through its widget's protected event methods, its context menu items and
 * its ini file, checking size, lock, bezel and panel choices. One test starts the real entry point
 * on its own STA thread and runs its checks on that thread through BeginInvoke; the rest use forms
 * from Start on the test thread. Each test reads back what the gauge stored with IniFiles and,
 * where settings must survive, starts a second form that loads them.
 */
using PerpetuumSoft.Instrumentation.Model;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Utility;
using Xunit;

/// <summary>
/// The gauge's start, its menu and the settings that it keeps in its ini file.
/// </summary>
public class GaugeTests : GaugeTest
{
	[Fact]
	public void StartsAsProgramStartsIt()
	{
		// Main blocks in Application.Run until the form closes, so it runs on a separate STA
		// thread while this thread waits.
		Thread program = new Thread(() => typeof(NavIndicatorForm).Assembly.EntryPoint.Invoke(null, null));
		program.SetApartmentState(ApartmentState.STA);
		program.Start();
		NavIndicatorForm form = null;
		// Form_Load sets the mode to ON1 last, once it has found every element.
		Pump(() => (form = Application.OpenForms.OfType<NavIndicatorForm>().FirstOrDefault()) != null && Widget(form).Value == 1);

		double mode = Widget(form).Value;
		// The controls belong to the program thread, so the checks are queued to it; EndInvoke
		// below rethrows any assertion that fails there.
		IAsyncResult checks = form.BeginInvoke((Action)(() =>
		{
			Assert.Equal(new Size(400, 120), form.Size);
			// A left press on a slider starts the drag through user32, which stubs/user32.c stands
			// in for off Windows.
			Raise(Widget(form), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, 35, 0));
		}));
		// Queued after the checks, so the close runs only once they have run; the Join then proves
		// Main returns when the form closes.
		form.BeginInvoke((Action)form.Close);
		Assert.True(program.Join(5000));
		Assert.Equal(1, mode);
		Assert.True(checks.AsyncWaitHandle.WaitOne(5000));
		form.EndInvoke(checks);
	}

	[Fact]
	public void SavesPositionSizeAndLockAndRestoresThemAtTheNextStart()
	{
		NavIndicatorForm form = Start();
		// One wheel notch and one plus key each grow the form by 3 by 1 from 400 by 120, giving
		// 403 by 121 and then 406 by 122.
		Raise(Widget(form), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
		Assert.Equal(new Size(403, 121), form.Size);
		Raise(Widget(form), "OnKeyDown", new KeyEventArgs(Keys.Add));
		Assert.Equal(new Size(406, 122), form.Size);
		Click(form, "lockInstrumentToolStripMenuItem");
		Assert.Equal("True", IniFiles.ReadInstrumentIni("Screen", "HideBezel"));
		// Once locked, the wheel no longer resizes the form.
		Raise(Widget(form), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
		Assert.Equal(new Size(406, 122), form.Size);
		form.Location = new Point(30, 40);
		// The restore below expects the location and size stored by this deactivation and the lock
		// stored by the menu click.
		Raise(form, "OnDeactivate", EventArgs.Empty);
		form.Close();
		// A display that no longer exists falls back to the first screen.
		IniFiles.WriteInstrumentIni("Screen", "Display", "5");

		NavIndicatorForm restored = Start();

		Assert.Equal(new Point(30, 40), restored.Location);
		Assert.Equal(new Size(406, 122), restored.Size);
		Assert.True(Item(restored, "lockInstrumentToolStripMenuItem").Checked);
	}

	[Fact]
	public void HideBezelStoresTheOverrideAndTheSecondClickRemovesIt()
	{
		NavIndicatorForm form = Start();
		Group bezel = Element<Group>(form, "OverlayGroup_Bd");

		ToolStripMenuItem item = Click(form, "hideBezelToolStripMenuItem");
		Assert.False(bezel.Visible);
		Assert.Equal("False", IniFiles.ReadInstrumentIni("InstrumentBezel", "Visibility"));
		Assert.True(item.Checked);

		Click(form, "hideBezelToolStripMenuItem");
		Assert.True(bezel.Visible);
		Assert.Null(IniFiles.ReadInstrumentIni("InstrumentBezel", "Visibility"));
		Assert.Equal("Hide Bezel", item.Text);
		Assert.False(item.Checked);
	}

	[Fact]
	public void ResetSizeReturnsToBaseSize()
	{
		NavIndicatorForm form = Start();
		Raise(Widget(form), "OnKeyDown", new KeyEventArgs(Keys.Add));

		Click(form, "resetSizeToolStripMenuItem");

		Assert.Equal(new Size(400, 120), form.Size);
	}

	[Fact]
	public void PanelValuesLockTheGaugeOverTheSavedSetting()
	{
		// Args 1 to 7 carry panel B737, number 2, lock on, bezel off, UV lighting, night mode off
		// and 250 ms; the last four are ignored.
		StartUp.parseCommandLine(new[] { "NavIndicator.exe", "B737", "2", "true", "false", "UV", "false", "250", "8", "9", "10", "11" });
		Assert.Equal("B737", InstrumentSettings.panelName);
		Assert.Equal("2", InstrumentSettings.instrumentNumber);
		Assert.Equal("UV", InstrumentSettings.instrumentLighting);
		Assert.False(InstrumentSettings.enableNightMode);
		Assert.Equal(250, InstrumentSettings.valueReadInterval);
		// The saved lock entry is False, yet the panel's lock and bezel values win: no menu, no
		// bezel and no resize.
		ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\Instruments\PM_DME.ini";
		IniFiles.WriteInstrumentIni("Screen", "Left", "0");
		IniFiles.WriteInstrumentIni("Screen", "Top", "0");
		IniFiles.WriteInstrumentIni("Screen", "HideBezel", "False");

		NavIndicatorForm form = Start();

		Assert.Null(Widget(form).ContextMenuStrip);
		Assert.False(Element<Group>(form, "OverlayGroup_Bd").Visible);
		Raise(Widget(form), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
		Assert.Equal(new Size(400, 120), form.Size);
	}

	[Fact]
	public void IniFilesReadNullWhereMissingAndRemoveWholeSections()
	{
		ApplicationSettings.iniPathInstrument = Path.Combine(ApplicationSettings.dataFilePath, "test.ini");
		Assert.Null(IniFiles.ReadInstrumentIni("A", "Key"));
		// Key=1 is replaced by Key=3 and Other=4 is inserted at the end of section A, before [B];
		// removing A then drops [A], Key=3 and Other=4, leaving only [B] and Key=2.
		IniFiles.WriteInstrumentIni("A", "Key", "1");
		IniFiles.WriteInstrumentIni("B", "Key", "2");
		IniFiles.WriteInstrumentIni("A", "Key", "3");
		IniFiles.WriteInstrumentIni("A", "Other", "4");
		Assert.Null(IniFiles.ReadInstrumentIni("A", "Missing"));
		Assert.Null(IniFiles.ReadInstrumentIni("C", "Key"));
		Assert.Equal("3", IniFiles.ReadInstrumentIni("A", "Key"));

		IniFiles.WriteInstrumentIni("A", null, null);

		Assert.Null(IniFiles.ReadInstrumentIni("A", "Other"));
		Assert.Equal("2", IniFiles.ReadInstrumentIni("B", "Key"));
		Assert.Equal(new[] { "[B]", "Key=2" }, File.ReadAllLines(ApplicationSettings.iniPathInstrument));
	}

	[Fact]
	public void DataEditorPicksTheAuxPanelButtons()
	{
		NavIndicatorForm form = Start();
		EventHandler accept = null;
		// Clicking the edit item opens the dialog modally, so this idle handler answers it from
		// inside that loop and unhooks itself before accepting.
		accept = (sender, e) =>
		{
			SettingsDialog dialog = Application.OpenForms.OfType<SettingsDialog>().SingleOrDefault();
			if (dialog != null)
			{
				Application.Idle -= accept;
				dialog.Controls.OfType<ComboBox>().Single().SelectedItem = "AUX_DME_PM";
				((Button)dialog.AcceptButton).PerformClick();
			}
		};
		Application.Idle += accept;

		Click(form, "editToolStripMenuItem");

		// With AUX_DME_PM picked, this press is consumed, as the cleared map shows, but leaves the
		// mode at 1; the other press moves it to 3.
		Press("DME_BTNDSONPMnxt");
		Pump(() => Press() == "");
		Assert.Equal(1, Widget(form).Value);
		Press("DME_BTNDSONAMnxt");
		Pump(() => Widget(form).Value == 3);
		Assert.Equal(3, Widget(form).Value);
	}
}
