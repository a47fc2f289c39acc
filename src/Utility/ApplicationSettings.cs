using System.Windows.Forms;

namespace Utility
{
	public static class ApplicationSettings
	{
		/// <summary>
		/// The folder that holds Instruments\.
		/// </summary>
		public static string dataFilePath = Application.StartupPath;

		/// <summary>
		/// The ini file that IniFiles reads and writes, picked by the form's constructor.
		/// </summary>
		public static string iniPathInstrument;
	}
}
