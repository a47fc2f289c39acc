using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Utility
{
	/// <summary>
	/// Reads and writes [Section] / Key=Value lines in ApplicationSettings.iniPathInstrument.
	/// </summary>
	public static class IniFiles
	{
		/// <summary>
		/// The value, or null where the file, the section or the key is missing.
		/// </summary>
		public static string ReadInstrumentIni(string section, string key)
		{
			List<string> lines = ReadLines();
			int start = FindSection(lines, section);
			int index = start < 0 ? -1 : FindKey(lines, start, SectionEnd(lines, start), key);
			return index < 0 ? null : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// Sets the key, creating the file and its folder. A null key removes the whole section.
		/// </summary>
		public static void WriteInstrumentIni(string section, string key, string value)
		{
			List<string> lines = ReadLines();
			int start = FindSection(lines, section);
			if (start < 0)
			{
				start = lines.Count;
				lines.Add("[" + section + "]");
			}
			int end = SectionEnd(lines, start);
			if (key == null)
			{
				lines.RemoveRange(start, end - start);
			}
			else
			{
				int index = FindKey(lines, start, end, key);
				if (index < 0)
				{
					lines.Insert(end, key + "=" + value);
				}
				else
				{
					lines[index] = key + "=" + value;
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ApplicationSettings.iniPathInstrument)));
			File.WriteAllLines(ApplicationSettings.iniPathInstrument, lines);
		}

		private static List<string> ReadLines()
		{
			return File.Exists(ApplicationSettings.iniPathInstrument) ? File.ReadAllLines(ApplicationSettings.iniPathInstrument).ToList() : new List<string>();
		}

		private static int FindSection(List<string> lines, string section)
		{
			return lines.FindIndex(line => line.Trim() == "[" + section + "]");
		}

		private static int SectionEnd(List<string> lines, int start)
		{
			int end = lines.FindIndex(start + 1, line => line.TrimStart().StartsWith("["));
			return end < 0 ? lines.Count : end;
		}

		private static int FindKey(List<string> lines, int start, int end, string key)
		{
			return lines.FindIndex(start + 1, end - start - 1, line => line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key);
		}
	}
}
