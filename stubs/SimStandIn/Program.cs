// Stand-in for the simulator's data server and the cockpit panel, which write the shared memory
// that the gauge reads. It starts the gauge in its own process, since under Mono a named map is
// shared only within one process, and writes each line typed as FIELD VALUE into the map that
// holds FIELD. The process ends when the gauge is closed.
using MemoryMap;
using System;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

static class Program
{
	static void Main()
	{
		Thread gauge = new Thread(() =>
		{
			typeof(NavIndicatorForm).Assembly.EntryPoint.Invoke(null, null);
			Environment.Exit(0);
		});
		gauge.SetApartmentState(ApartmentState.STA);
		gauge.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2);
			try
			{
				Write(parts[0], parts.Length > 1 ? parts[1] : "");
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(line + ": " + e.Message);
			}
		}
		gauge.Join();
	}

	/// <summary>
	/// The struct that a MemoryMap class reads from its map.
	/// </summary>
	static Type Values(Type map)
	{
		return map.BaseType.GetGenericArguments()[1];
	}

	static void Write(string field, string value)
	{
		Type map = new[] { typeof(NavigationData), typeof(EnviroData), typeof(AcfSystemsData) }.FirstOrDefault(type => Values(type).GetField(field) != null);
		if (map == null && field != "ButtonPressed")
		{
			throw new ArgumentException("unknown field");
		}
		using (MemoryMappedFile file = MemoryMappedFile.OpenExisting(map == null ? nameof(ButtonData) : map.Name))
		using (MemoryMappedViewAccessor view = file.CreateViewAccessor())
		{
			if (map == null)
			{
				byte[] text = new byte[view.Capacity];
				Encoding.ASCII.GetBytes(value, 0, value.Length, text, 0);
				view.WriteArray(0, text, 0, text.Length);
			}
			else
			{
				view.Write((long)Marshal.OffsetOf(Values(map), field), double.Parse(value));
			}
		}
	}
}
