using System.Runtime.InteropServices;

namespace MemoryMap
{
	public sealed class NavigationData : SharedData<NavigationData, NavigationValues>
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct NavigationValues
	{
		/// <summary>
		/// Distance to the station in NM.
		/// </summary>
		public double N1DIS;
		/// <summary>
		/// Ground speed in knots.
		/// </summary>
		public double N1SPD;
		/// <summary>
		/// Non-zero where that receiver has a DME.
		/// </summary>
		public double N1DME;
		public double N2DME;
		/// <summary>
		/// Distance and ground speed from the second receiver.
		/// </summary>
		public double N2DIS;
		public double N2SPD;
	}
}
