/*
 * Declares the shared map that carries one darkness flag, read through SharedData.
 */
using System.Runtime.InteropServices;

namespace MemoryMap
{
	public sealed class EnviroData : SharedData<EnviroData, EnviroValues>
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct EnviroValues
	{
		/// <summary>
		/// Above 0 while dark.
		/// </summary>
		public double IsDark;
	}
}
