using System.IO.MemoryMappedFiles;
using System.Text;

namespace MemoryMap
{
	/// <summary>
	/// The name of the panel button last pressed, which the panel writes as ASCII text padded with
	/// zeros.
	/// </summary>
	public static class ButtonData
	{
		private const int length = 64;
		private static MemoryMappedFile map;
		private static MemoryMappedViewAccessor view;
		public static ButtonValues data;

		public static void openOrCreate()
		{
			map = MemoryMappedFile.CreateOrOpen("ButtonData", length);
		}

		public static void initialize()
		{
			view = map.CreateViewAccessor(0, length);
		}

		public static void getButtonPress()
		{
			byte[] bytes = new byte[length];
			view.ReadArray(0, bytes, 0, length);
			data.ButtonPressed = Encoding.ASCII.GetString(bytes).Split('\0')[0];
		}

		public static void removeButtonPress()
		{
			view.WriteArray(0, new byte[length], 0, length);
		}
	}

	public struct ButtonValues
	{
		public string ButtonPressed;
	}
}
