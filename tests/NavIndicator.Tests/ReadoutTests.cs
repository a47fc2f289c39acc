/*
 * Feeds values into the shared maps the way the simulator and panel do, then waits for the gauge's
 * read timer to show them on its sliders, groups and digits. Slider values are compared exactly,
 * so each expectation is the rounded or capped figure the gauge displays. The widget's value is
 * the mode: 0 turns the displays off, 1 is ON1, 2 holds and 3 is ON2.
 */
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Model.Specialized;
using Utility;
using Xunit;

/// <summary>
/// What the gauge shows from the shared memory that the simulator and the panel write.
/// </summary>
public class ReadoutTests : GaugeTest
{
	private static double Value(NavIndicatorForm form, string slider)
	{
		return Element<Slider>(form, slider).Value;
	}

	/// <summary>
	/// Clears the second receiver's DME flag, so only N1DME decides the station value unless a test
	/// writes it.
	/// </summary>
	private static void Feed(double distance, double speed, double nav1Dme)
	{
		Write<NavigationData>("N1DIS", distance);
		Write<NavigationData>("N1SPD", speed);
		Write<NavigationData>("N1DME", nav1Dme);
		Write<NavigationData>("N2DME", 0);
	}

	/// <summary>
	/// Waits for all four at once, since the timer may show them across ticks, then compares them
	/// as one array so a failure shows every value.
	/// </summary>
	private static void AssertReadout(NavIndicatorForm form, double distance, double speed, double minutes, double station)
	{
		Pump(() => Value(form, "Slider_N1") == distance && Value(form, "Slider_GS") == speed && Value(form, "Slider_RTE") == minutes && Value(form, "Switch_NS") == station);
		Assert.Equal(new[] { distance, speed, minutes, station }, new[] { Value(form, "Slider_N1"), Value(form, "Slider_GS"), Value(form, "Slider_RTE"), Value(form, "Switch_NS") });
	}

	[Fact]
	public void ShowsDistanceSpeedTimeToStationAndStation()
	{
		NavIndicatorForm form = Start();

		// 30.456 NM rounds to 30.46, and 30 NM at 120 kt is 0.25 h, 15 minutes.
		Feed(30.456, 120, 1);
		AssertReadout(form, 30.46, 120, 15, 1);
		// 1500 NM caps at 999.9, and 1500 minutes at 1 kt caps at 999.
		Feed(1500, 1, 1);
		AssertReadout(form, 999.9, 1, 999, 1);
		// Zero speed gives zero time, and a zero DME flag gives station 0.
		Feed(30, 0, 0);
		AssertReadout(form, 30, 0, 0, 0);
		// ON2 takes distance, speed and station from the second receiver, which has no DME.
		Feed(30, 120, 1);
		Write<NavigationData>("N2DIS", 45);
		Write<NavigationData>("N2SPD", 90);
		Widget(form).Value = 3;
		// 45 NM at 90 kt is 0.5 h, 30 minutes.
		AssertReadout(form, 45, 90, 30, 0);
	}

	[Fact]
	public void HoldKeepsTheReadingsUntilReleased()
	{
		NavIndicatorForm form = Start();
		Feed(30, 120, 1);
		AssertReadout(form, 30, 120, 15, 1);

		Widget(form).Value = 2;
		// New values arrive while holding; half a second of ticks must leave the readout
		// unchanged.
		Feed(60, 240, 0);
		Pump(() => false, 0.5);
		AssertReadout(form, 30, 120, 15, 1);

		Widget(form).Value = 1;
		// 60 NM at 240 kt is again 15 minutes, and the station follows the new zero flag.
		AssertReadout(form, 60, 240, 15, 0);
	}

	[Fact]
	public void PanelButtonsSetTheModeAndOtherPressesStay()
	{
		NavIndicatorForm form = Start();

		Press("DME_BTNDSONPMprev");
		Pump(() => Widget(form).Value == 0);
		Assert.Equal(0, Widget(form).Value);
		Press("DME_BTNNSONPMprev");
		Pump(() => Widget(form).Value == 2);
		Assert.Equal(2, Widget(form).Value);
		// This press is cleared from the map but leaves the mode at 2.
		Press("DME_BTNNSONAMnxt");
		Pump(() => Press() == "");
		Assert.Equal("", Press());
		Assert.Equal(2, Widget(form).Value);

		// A press the gauge does not handle stays in the map; it is emptied at the end so it does
		// not linger for later tests.
		Press("ADF_BTNONnxt");
		Pump(() => false, 0.5);
		Assert.Equal("ADF_BTNONnxt", Press());
		Press("");
	}

	[Fact]
	public void DisplaysShowOnlyWithPowerAndTheDmeOn()
	{
		NavIndicatorForm form = Start();
		Write<AcfSystemsData>("AvionicsPowerOn", 0);
		Digits nav1 = Element<Digits>(form, "Group_Pos_N1");
		Assert.False(nav1.Visible);

		Write<AcfSystemsData>("AvionicsPowerOn", 1);
		Pump(() => nav1.Visible);
		Assert.True(nav1.Visible);
		Assert.True(Element<Label>(form, "Label_GND").Visible);

		// Checked without pumping, so setting the mode alone hides the digits.
		Widget(form).Value = 0;
		Assert.False(nav1.Visible);
	}

	[Fact]
	public void NightLightingShowsTheOverlayForTheLightingWhileDark()
	{
		NavIndicatorForm interior = Start();
		Write<EnviroData>("IsDark", 1);
		Pump(() => Element<Group>(interior, "OverlayGroup_NL").Visible);
		Assert.True(Element<Group>(interior, "OverlayGroup_NL").Visible);
		Assert.False(Element<Group>(interior, "OverlayGroup_DL").Visible);

		// A second gauge is started after the lighting changes to UV, and shows the DL overlay
		// while it is still dark.
		InstrumentSettings.instrumentLighting = "UV";
		NavIndicatorForm ultraviolet = Start();
		Pump(() => Element<Group>(ultraviolet, "OverlayGroup_DL").Visible);
		Assert.True(Element<Group>(ultraviolet, "OverlayGroup_DL").Visible);

		Write<EnviroData>("IsDark", 0);
		Pump(() => !Element<Group>(ultraviolet, "OverlayGroup_DL").Visible);
		Assert.False(Element<Group>(ultraviolet, "OverlayGroup_DL").Visible);
	}

	[Fact]
	public void SetSpeedUpdatesTimeToStationAndStation()
	{
		NavIndicatorForm form = Start();
		Feed(30, 0, 1);
		AssertReadout(form, 30, 0, 0, 1);

		// 30 NM at the set 60 kt gives 30 minutes.
		form.SetSpeed(60);

		Assert.Equal(60, form.CurrentSpeed());
		Assert.Equal(30, Value(form, "Slider_RTE"));
	}
}
