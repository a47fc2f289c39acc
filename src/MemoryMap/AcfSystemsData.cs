using System.Runtime.InteropServices;

namespace MemoryMap
{
	public sealed class AcfSystemsData : SharedData<AcfSystemsData, AcfSystemsValues>
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct AcfSystemsValues
	{
		/// <summary>
		/// Above 0 while the avionics are powered.
		/// </summary>
		public double AvionicsPowerOn;
	}
}
