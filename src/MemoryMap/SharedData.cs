using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace MemoryMap
{
	/// <summary>
	/// Reads a T from the named shared memory map that another program writes. The map is named
	/// after TMap, the class that the form calls.
	/// </summary>
	public abstract class SharedData<TMap, T> where T : struct
	{
		private static MemoryMappedFile map;
		private static MemoryMappedViewAccessor view;
		public static T data;

		public static void openOrCreate()
		{
			map = MemoryMappedFile.CreateOrOpen(typeof(TMap).Name, Marshal.SizeOf(typeof(T)));
		}

		public static void initialize()
		{
			view = map.CreateViewAccessor();
		}

		public static void read()
		{
			view.Read(0, out data);
		}
	}
}
