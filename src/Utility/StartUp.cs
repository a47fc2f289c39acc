namespace Utility
{
	public static class StartUp
	{
		/// <summary>
		/// Reads the panel's values, as Environment.GetCommandLineArgs gives them: panel name,
		/// instrument number, lock, show bezel, lighting, night mode and read interval in ms.
		/// args[8] to args[11] are not read by this gauge.
		/// </summary>
		public static void parseCommandLine(string[] args)
		{
			InstrumentSettings.panelName = args[1];
			InstrumentSettings.instrumentNumber = args[2];
			InstrumentSettings.lockInstrument = bool.Parse(args[3]);
			InstrumentSettings.showBezel = bool.Parse(args[4]);
			InstrumentSettings.instrumentLighting = args[5];
			InstrumentSettings.enableNightMode = bool.Parse(args[6]);
			InstrumentSettings.valueReadInterval = int.Parse(args[7]);
		}
	}
}
