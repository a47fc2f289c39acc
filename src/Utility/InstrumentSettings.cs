namespace Utility
{
	/// <summary>
	/// The gauge's settings: these defaults, or the panel's values from StartUp.parseCommandLine.
	/// </summary>
	public static class InstrumentSettings
	{
		public static string panelName;
		public static string instrumentNumber;
		public static bool lockInstrument;
		public static bool showBezel = true;
		/// <summary>
		/// INT, UV or NONE.
		/// </summary>
		public static string instrumentLighting = "INT";
		public static bool enableNightMode = true;
		/// <summary>
		/// How often the gauge reads the shared memory, in ms.
		/// </summary>
		public static int valueReadInterval = 100;
		public static readonly bool instrumentLicensed = false;
	}
}
