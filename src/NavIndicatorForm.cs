/*
 * Runs a borderless, always-on-top DME indicator window. At load it looks up named sliders,
 * digits, labels and overlay groups in the widget's instrument, restores size, position, lock and
 * bezel state from the instrument ini file, and opens four memory maps. A timer then polls those
 * maps to show distance, ground speed, time to station and station validity for the selected nav
 * source, and to switch the display with avionics power and the lighting overlays with darkness.
 * The widget's value from 0 to 3 acts as the mode knob, which ValueChanged turns into OFF, ON1, NS
 * or ON2.
 */
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Model.Specialized;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MemoryMap;
using Utility;

using Label = PerpetuumSoft.Instrumentation.Model.Label;

public sealed partial class NavIndicatorForm : Form
{
	/// <summary>
	/// Used with ReleaseCapture in Instrument_MouseDown to post a window message to this form's own
	/// handle.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "SendMessage")]
	public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

	[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
	public static extern bool ReleaseCapture();

	/// <summary>
	/// The constructor only parses these when there are at least 12 of them.
	/// </summary>
	public string[] commandLineArgs = Environment.GetCommandLineArgs();
	/// <summary>
	/// Zoom factor applied by SetZoom to the 400 x 120 base size; it is saved under
	/// InstrumentSize/Size.
	/// </summary>
	private double instrumentScale = 1;
	/// <summary>
	/// When true, the mouse wheel and left-button press in Instrument_MouseDown do nothing beyond
	/// showing the No cursor.
	/// </summary>
	private bool isLocked;
	/// <summary>
	/// Selects which button set Timer_Tick answers: PM buttons for INST_DME_PM, AM buttons for
	/// AUX_DME_PM.
	/// </summary>
	private string panelPosition = "INST_DME_PM";
	//Indicator stuff
	private Slider distanceSlider;
	private Slider speedSlider;
	private Slider timeToStationSlider;
	private Slider stationSwitch;
	/// <summary>
	/// Either 1 or 2; it picks whether Timer_Tick reads the N1 or N2 fields of the navigation data.
	/// </summary>
	private int selectedNav = 1;
	private Digits nav1Digits;
	private Digits nav2Digits;
	private Digits groundDigits;
	private Label nav1Label;
	private Label nav2Label;
	private Label groundLabel;
	private Group bezelGroup;
	private Group nightLightGroup;
	private Group uvLightGroup;

	//DME bools
	private bool avionicsPowered;
	/// <summary>
	/// Set by SetDmeStatus and combined with avionicsPowered to decide whether the digits and
	/// labels are shown.
	/// </summary>
	private bool dmeOn;
	/// <summary>
	/// While true (NS mode), Timer_Tick stops updating distance, speed and station validity, so the
	/// last values stay frozen.
	/// </summary>
	private bool holdMode;
	private bool nav1DmeValid = true;
	private bool nav2DmeValid = true;

	public NavIndicatorForm()
	{
		InitializeComponent();
		// With 12 or more arguments the ini path is built from the panel name and instrument
		// number, for example panel P, instrument 2 gives P_DME_2.ini, and the Close item with its
		// separator is hidden.
		if (commandLineArgs.Length >= 12)
		{
			StartUp.parseCommandLine(commandLineArgs);
			ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\Instruments\" + InstrumentSettings.panelName + @"_DME_" + InstrumentSettings.instrumentNumber + @".ini";
			closeApplicationToolStripMenuItem.Visible = false;
			toolStripSeparator2.Visible = false;
			if (InstrumentSettings.lockInstrument)
			{
				indicatorWidget1.ContextMenu = null;
			}
		}
		else
		{
			ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\Instruments\PM_DME.ini";
		}

		// The timer is enabled at once with an interval of 600000 ms, so an unlicensed instrument
		// hides its widget ten minutes after start.
		if (InstrumentSettings.instrumentLicensed == false)
		{
			Timer timer = new Timer();
			timer.Tick += LicenseTimer_Tick;
			timer.Interval = 600000;
			timer.Enabled = true;
		}

		// Wheel events come only from the widget, so scrolling over it rescales the whole form.
		indicatorWidget1.MouseWheel += new MouseEventHandler(this.Instrument_MouseWheel);
	}

	private void LicenseTimer_Tick(object sender, EventArgs e)
	{
		indicatorWidget1.Visible = false;
	}

	/// <summary>
	/// Resizes both the form and the widget and sets the widget's zoom, so the drawing scales with
	/// the window; zoom 1.5 gives 600 x 180.
	/// </summary>
	private void SetZoom(double zoom)
	{
		Size = new Size((int)Math.Round(400.0 * zoom), (int)Math.Round(120.0 * zoom));
		indicatorWidget1.Size = Size;
		indicatorWidget1.ZoomScale = zoom;
	}

	private void Instrument_MouseWheel(object sender, MouseEventArgs e)
	{
		if (!isLocked)
		{	
			// One standard wheel notch of delta 120 gives 120 / 1000 / 16 = 0.0075, the same step
			// as the keyboard handler.
			instrumentScale += e.Delta / 1000.0 / 16.0;
			SetZoom(instrumentScale);
			SaveSettings();
		}
	}

	/// <summary>
	/// The numeric keypad + and - change the scale by 0.0075. Any other key gives a step of 0, yet
	/// still reapplies the zoom and saves.
	/// </summary>
	private void Instrument_KeyDown(object sender, KeyEventArgs e)
	{
		double step = 0.0;
		if (e.KeyCode == Keys.Add)
		{
			step = 0.0075;
		}
		else if (e.KeyCode == Keys.Subtract)
		{
			step = -0.0075;
		}
		instrumentScale += step;
		SetZoom(instrumentScale);
		SaveSettings();
	}

	/// <summary>
	/// Position is stored relative to the bounds of the screen the form is on, together with that
	/// screen's index. For example, a form at X 2000 on a screen starting at 1920 is saved with
	/// Left 80.
	/// </summary>
	private void SaveSettings()
	{
		Screen screen = Screen.FromControl(this);
		int display = Array.IndexOf(Screen.AllScreens, screen);
		int left = Location.X - screen.Bounds.X;
		int top = Location.Y - screen.Bounds.Y;

		IniFiles.WriteInstrumentIni("Screen", "Display", display.ToString());
		IniFiles.WriteInstrumentIni("Screen", "Left", left.ToString());
		IniFiles.WriteInstrumentIni("Screen", "Top", top.ToString());
		// The value written under the key HideBezel is the lock menu item's checked state;
		// LoadPosition reads it back into isLocked.
		IniFiles.WriteInstrumentIni("Screen", "HideBezel", lockInstrumentToolStripMenuItem.Checked.ToString());
		IniFiles.WriteInstrumentIni("InstrumentSize", "Size", instrumentScale.ToString());
	}

	/// <summary>
	/// Nothing is read unless Screen/Left exists; SetZoom is then applied with the current scale
	/// either way.
	/// </summary>
	private void LoadPosition()
	{
		//Set Position
		if (IniFiles.ReadInstrumentIni("Screen", "Left") != null)
		{
			int display = 0;
			if (IniFiles.ReadInstrumentIni("Screen", "Display") != null)
			{
				display = int.Parse(IniFiles.ReadInstrumentIni("Screen", "Display"));
			}
			// A saved display index beyond the current screen count falls back to the first
			// screen, so a removed monitor still gives a visible position.
			if (display > Screen.AllScreens.Count() - 1)
			{
				display = 0;
			}
			Screen screen = Screen.AllScreens[display];
			int left = int.Parse(IniFiles.ReadInstrumentIni("Screen", "Left")) + screen.Bounds.X;
			int top = int.Parse(IniFiles.ReadInstrumentIni("Screen", "Top")) + screen.Bounds.Y;
			Location = new Point(left, top);
			if (IniFiles.ReadInstrumentIni("Screen", "HideBezel") != null)
			{
				// The command-line lock setting forces a lock even when the saved value is false.
				isLocked = bool.Parse(IniFiles.ReadInstrumentIni("Screen", "HideBezel")) || InstrumentSettings.lockInstrument;
			}
			else
			{
				isLocked = false;
			}
			lockInstrumentToolStripMenuItem.Checked = isLocked;

			if (IniFiles.ReadInstrumentIni("InstrumentSize", "Size") != null)
			{
				instrumentScale = double.Parse(IniFiles.ReadInstrumentIni("InstrumentSize", "Size"));
			}
		}
		SetZoom(instrumentScale);
	}

	private void LoadPanelPosition()
	{
		if (IniFiles.ReadInstrumentIni("InstrumentPanel", "INST_DME_PM") != null)
		{
			panelPosition = IniFiles.ReadInstrumentIni("InstrumentPanel", "INST_DME_PM");
		}
	}

	/// <summary>
	/// The order matters: the instrument objects must be fetched before LoadBezel touches
	/// bezelGroup, and the memory maps must be opened before the timer starts reading them.
	/// </summary>
	private void Form_Load(object sender, EventArgs e)
	{
		nav1Digits = indicatorWidget1.Instrument.GetObject("Group_Pos_N1") as Digits;
		nav2Digits = indicatorWidget1.Instrument.GetObject("Group_Pos_N2") as Digits;
		groundDigits = indicatorWidget1.Instrument.GetObject("Group_Pos_GND") as Digits;
		distanceSlider = indicatorWidget1.Instrument.GetObject("Slider_N1") as Slider;
		speedSlider = indicatorWidget1.Instrument.GetObject("Slider_GS") as Slider;
		timeToStationSlider = indicatorWidget1.Instrument.GetObject("Slider_RTE") as Slider;
		stationSwitch = indicatorWidget1.Instrument.GetObject("Switch_NS") as Slider;
		nav1Label = indicatorWidget1.Instrument.GetObject("Label_N1") as Label;
		nav2Label = indicatorWidget1.Instrument.GetObject("Label_N2") as Label;
		groundLabel = indicatorWidget1.Instrument.GetObject("Label_GND") as Label;
		bezelGroup = indicatorWidget1.Instrument.GetObject("OverlayGroup_Bd") as Group;
		nightLightGroup = indicatorWidget1.Instrument.GetObject("OverlayGroup_NL") as Group;
		uvLightGroup = indicatorWidget1.Instrument.GetObject("OverlayGroup_DL") as Group;
		nightLightGroup.Visible = false;
		uvLightGroup.Visible = false;
		LoadBezel();
		LoadPanelPosition();
		LoadPosition();
		OpenMemoryMaps();
		if (InstrumentSettings.lockInstrument)
		{
			isLocked = true;
			indicatorWidget1.ContextMenuStrip = null;
		}
		timer1.Interval = InstrumentSettings.valueReadInterval;
		timer1.Enabled = true;
		// Sets the knob to position 1, which Instrument_ValueChanged maps to ON1 with nav 1
		// selected.
		indicatorWidget1.Value = 1;
	}

	/// <summary>
	/// If InstrumentBezel/Visibility is stored, it sets the bezel and checks the menu item;
	/// otherwise the bezel follows InstrumentSettings.showBezel and the item is unchecked.
	/// </summary>
	private void LoadBezel()
	{
		//Set Bezel
		if (IniFiles.ReadInstrumentIni("InstrumentBezel", "Visibility") != null)
		{
			bezelGroup.Visible = Convert.ToBoolean(IniFiles.ReadInstrumentIni("InstrumentBezel", "Visibility"));
			if (!bezelGroup.Visible)
			{
				hideBezelToolStripMenuItem.Text = "Hide Bezel";
			}
			else
			{
				hideBezelToolStripMenuItem.Text = "Show Bezel";
			}
			hideBezelToolStripMenuItem.Checked = true;
		}
		else
		{
			bezelGroup.Visible = InstrumentSettings.showBezel;
			if (bezelGroup.Visible)
			{
				hideBezelToolStripMenuItem.Text = "Hide Bezel";
			}
			else
			{
				hideBezelToolStripMenuItem.Text = "Show Bezel";
			}
			hideBezelToolStripMenuItem.Checked = false;
		}
		// The instrument is recalculated so that the visibility change is redrawn.
		indicatorWidget1.Instrument.Recalculate();
	}

	private void OpenMemoryMaps()
	{
		NavigationData.openOrCreate();
		NavigationData.initialize();
		EnviroData.openOrCreate();
		EnviroData.initialize();
		AcfSystemsData.openOrCreate();
		AcfSystemsData.initialize();
		ButtonData.openOrCreate();
		ButtonData.initialize();
	}

	/// <summary>
	/// SetSpeed updates the speed slider and then recomputes the time to station and the station
	/// switch, as the timer does for each new speed.
	/// </summary>
	public double CurrentSpeed()
	{
		return speedSlider.Value;
	}

	public void SetSpeed(double value)
	{
		speedSlider.Value = value;
		UpdateTimeToStation(speedSlider.Value, distanceSlider.Value);
		if (nav1DmeValid && selectedNav == 1)
		{
			stationSwitch.Value = 1;
		}
		else if (!nav1DmeValid && selectedNav == 1)
		{
			stationSwitch.Value = 0;
		}
		else if (nav2DmeValid && selectedNav == 2)
		{
			stationSwitch.Value = 1;
		}
		else if (!nav2DmeValid && selectedNav == 2)
		{
			stationSwitch.Value = 0;
		}
	}

	/// <summary>
	/// Time to station is in minutes and is capped at 999. For example, 30 units of distance at 120
	/// units of speed gives 30 / 120 * 60 = 15. A zero or negative speed or distance shows 0 and
	/// avoids dividing by zero.
	/// </summary>
	private void UpdateTimeToStation(double speed, double dist)
	{
		if (speed > 0 && dist > 0)
		{
			double minutes = dist / speed * 60;
			if (minutes >= 999)
			{
				timeToStationSlider.Value = 999;
			}
			else
			{
				timeToStationSlider.Value = Math.Round(minutes);
			}
		}
		else
		{
			timeToStationSlider.Value = 0;
		}
	}

	/// <summary>
	/// Caps the displayed distance at 999.9.
	/// </summary>
	private double LimitDistance(double value)
	{
		if (value >= 999.9)
		{
			return 999.9;
		}
		return value;
	}

	private void SetDisplayVisible(bool avionics, bool dme)
	{
		if (avionics && dme)
		{
			nav1Digits.Visible = true;
			nav2Digits.Visible = true;
			groundDigits.Visible = true;
			nav2Label.Visible = true;
			groundLabel.Visible = true;
			nav1Label.Visible = true;
		}
		else
		{
			nav1Digits.Visible = false;
			nav2Digits.Visible = false;
			groundDigits.Visible = false;
			nav2Label.Visible = false;
			groundLabel.Visible = false;
			nav1Label.Visible = false;
		}
	}

	private void Instrument_MouseDown(object sender, MouseEventArgs e)
	{
		// A press on the element named Background is ignored, and so is any press that is not the
		// left button.
		if (string.Compare(indicatorWidget1.GetElementAt(e.X, e.Y).Name, "Background") != 0 && e.Button == MouseButtons.Left)
		{
			if (isLocked)
			{
				Cursor.Current = Cursors.No;
			}
			else
			{
				Cursor.Current = Cursors.Hand;
				ReleaseCapture();
				// Mouse capture is released first, so this message to the form's own handle is
				// handled without the widget still holding the mouse.
				SendMessage(Handle, 161, 2, 0);
			}
		}
	}

	/// <summary>
	/// Saving when focus is lost records any position change from dragging.
	/// </summary>
	private void Form_Deactivate(object sender, EventArgs e)
	{
		SaveSettings();
	}

	private void Instrument_MouseUp(object sender, MouseEventArgs e)
	{
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// CheckOnClick has already toggled Checked when this runs, so the new state is written and
	/// applied.
	/// </summary>
	private void LockMenuItem_Click(object sender, EventArgs e)
	{
		IniFiles.WriteInstrumentIni("Screen", "HideBezel", lockInstrumentToolStripMenuItem.Checked.ToString());
		isLocked = lockInstrumentToolStripMenuItem.Checked;
	}

	/// <summary>
	/// NS keeps the current selectedNav and only sets hold mode. Unknown strings leave the state as
	/// it is, but the display visibility is still refreshed.
	/// </summary>
	private void SetDmeStatus(string status)
	{
		if (status == "ON1")
		{
			dmeOn = true;
			holdMode = false;
			selectedNav = 1;
		}
		else if (status == "ON2")
		{
			dmeOn = true;
			holdMode = false;
			selectedNav = 2;
		}
		else if (status == "NS")
		{
			dmeOn = true;
			holdMode = true;
		}
		else if (status == "OFF")
		{
			holdMode = false;
			dmeOn = false;
		}
		SetDisplayVisible(avionicsPowered, dmeOn);
	}

	private void EditMenuItem_Click(object sender, EventArgs e)
	{
		using (SettingsDialog dialog = new SettingsDialog())
		{
			dialog.ShowDialog();
		}
		// The panel position is reloaded so that button mapping follows any change made in the
		// dialog.
		this.LoadPanelPosition();
	}

	private void HideBezelMenuItem_Click(object sender, EventArgs e)
	{
		// Checked has already been toggled by CheckOnClick. When it is checked, the visibility
		// written depends on the item's current text; when it is unchecked, null is passed for
		// both key and value. LoadBezel then rereads the setting.
		if (hideBezelToolStripMenuItem.Checked && hideBezelToolStripMenuItem.Text == "Hide Bezel")
		{
			IniFiles.WriteInstrumentIni("InstrumentBezel", "Visibility", false.ToString());
		}
		else if (hideBezelToolStripMenuItem.Checked && hideBezelToolStripMenuItem.Text == "Show Bezel")
		{
			IniFiles.WriteInstrumentIni("InstrumentBezel", "Visibility", true.ToString());
		}
		else
		{
			IniFiles.WriteInstrumentIni("InstrumentBezel", null, null);
		}
		LoadBezel();
	}

	private void ResetSizeMenuItem_Click(object sender, EventArgs e)
	{
		// The scale reset is applied to the window but is not saved here; SaveSettings stores it
		// later, for example when the form is deactivated.
		instrumentScale = 1;
		SetZoom(instrumentScale);
	}

	private void CloseMenuItem_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void Timer_Tick(object sender, EventArgs e)
	{
		string[] dmeButtons = new string[]
		{
				"DME_BTNDSONPMprev",
				"DME_BTNDSONAMprev",
				"DME_BTNNSONPMprev",
				"DME_BTNNSONAMprev",
				"DME_BTNNSONPMnxt",
				"DME_BTNNSONAMnxt",
				"DME_BTNDSONPMnxt",
				"DME_BTNDSONAMnxt"
		};
		//synchro data
		try
		{
			EnviroData.read();
			NavigationData.read();
			AcfSystemsData.read();

			if (!holdMode)
			{
				// A station counts as valid when its DME field is nonzero. The switch shows 1 for
				// a valid source and 0 for an invalid one.
				nav1DmeValid = NavigationData.data.N1DME != 0;
				nav2DmeValid = NavigationData.data.N2DME != 0;
				// Distance is rounded to two decimals and capped at 999.9 for whichever nav source
				// is selected.
				distanceSlider.Value = LimitDistance(Math.Round(selectedNav == 2 ? NavigationData.data.N2DIS : NavigationData.data.N1DIS, 2));
				UpdateTimeToStation(speedSlider.Value, distanceSlider.Value);
				if (nav1DmeValid && selectedNav == 1)
				{
					stationSwitch.Value = 1;
				}
				else if (!nav1DmeValid && selectedNav == 1)
				{
					stationSwitch.Value = 0;
				}
				else if (nav2DmeValid && selectedNav == 2)
				{
					stationSwitch.Value = 1;
				}
				else if (!nav2DmeValid && selectedNav == 2)
				{
					stationSwitch.Value = 0;
				}

				speedSlider.Value = Math.Round(selectedNav == 2 ? NavigationData.data.N2SPD : NavigationData.data.N1SPD, 2);
				UpdateTimeToStation(speedSlider.Value, distanceSlider.Value);
				if (nav1DmeValid && selectedNav == 1)
				{
					stationSwitch.Value = 1;
				}
				else if (!nav1DmeValid && selectedNav == 1)
				{
					stationSwitch.Value = 0;
				}
				else if (nav2DmeValid && selectedNav == 2)
				{
					stationSwitch.Value = 1;
				}
				else if (!nav2DmeValid && selectedNav == 2)
				{
					stationSwitch.Value = 0;
				}
			}
			//Button Check 
			ButtonData.getButtonPress();
			// Only the eight DME button names are handled and consumed. A matching name meant for
			// the other panel position still gets removed without changing the knob.
			if (dmeButtons.Contains(ButtonData.data.ButtonPressed))
			{
				if (ButtonData.data.ButtonPressed == "DME_BTNNSONPMnxt" && panelPosition == "INST_DME_PM")
				{
					indicatorWidget1.Value = 1;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNNSONAMnxt" && panelPosition == "AUX_DME_PM")
				{
					indicatorWidget1.Value = 1;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNDSONPMnxt" && panelPosition == "INST_DME_PM")
				{
					indicatorWidget1.Value = 3;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNDSONAMnxt" && panelPosition == "AUX_DME_PM")
				{
					indicatorWidget1.Value = 3;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNNSONPMprev" && panelPosition == "INST_DME_PM")
				{
					indicatorWidget1.Value = 2;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNNSONAMprev" && panelPosition == "AUX_DME_PM")
				{
					indicatorWidget1.Value = 2;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNDSONPMprev" && panelPosition == "INST_DME_PM")
				{
					indicatorWidget1.Value = 0;
				}
				else if (ButtonData.data.ButtonPressed == "DME_BTNDSONAMprev" && panelPosition == "AUX_DME_PM")
				{
					indicatorWidget1.Value = 0;
				}
				ButtonData.removeButtonPress();
			}

			// Visibility is updated only when the avionics power state changes, not on every tick.
			if (avionicsPowered != (AcfSystemsData.data.AvionicsPowerOn > 0))
			{
				avionicsPowered = AcfSystemsData.data.AvionicsPowerOn > 0;
				SetDisplayVisible(avionicsPowered, dmeOn);
			}

			if (InstrumentSettings.instrumentLighting == "INT")
			{
				// INT lighting drives the night overlay and UV lighting drives the UV overlay.
				// Each one is shown only when it is dark and night mode is enabled.
				nightLightGroup.Visible = EnviroData.data.IsDark > 0 & InstrumentSettings.enableNightMode;
			}
			else if (InstrumentSettings.instrumentLighting == "UV")
			{
				uvLightGroup.Visible = EnviroData.data.IsDark > 0 & InstrumentSettings.enableNightMode;
			}
		}
		catch
		{
			//Ignore error
		}
		
	}

	private void Instrument_MouseMove(object sender, MouseEventArgs e)
	{
	}

	/// <summary>
	/// Maps the four knob positions 0 to 3 to OFF, ON1, NS and ON2. Any other value changes
	/// nothing.
	/// </summary>
	private void Instrument_ValueChanged(object sender, EventArgs e)
	{
		if (indicatorWidget1.Value == 0)
		{
			this.SetDmeStatus("OFF");
		}
		else if (indicatorWidget1.Value == 1)
		{
			this.SetDmeStatus("ON1");
		}
		else if (indicatorWidget1.Value == 2)
		{
			this.SetDmeStatus("NS");
		}
		else if (indicatorWidget1.Value == 3)
		{
			this.SetDmeStatus("ON2");
		}
	}
}
