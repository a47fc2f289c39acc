using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts gauges as Program does, each with its ini in a new folder, and closes them after the test.
/// </summary>
public abstract class GaugeTest : IDisposable
{
	private readonly List<Form> forms = new List<Form>();

	protected GaugeTest()
	{
		ApplicationSettings.dataFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		InstrumentSettings.lockInstrument = false;
		InstrumentSettings.showBezel = true;
		InstrumentSettings.instrumentLighting = "INT";
		InstrumentSettings.enableNightMode = true;
		InstrumentSettings.valueReadInterval = 100;
	}

	public void Dispose()
	{
		forms.ForEach(form => form.Dispose());
		if (Directory.Exists(ApplicationSettings.dataFilePath))
		{
			Directory.Delete(ApplicationSettings.dataFilePath, true);
		}
	}

	protected NavIndicatorForm Start()
	{
		NavIndicatorForm form = new NavIndicatorForm();
		forms.Add(form);
		form.Show();
		return form;
	}

	protected static IndicatorWidget Widget(Form form)
	{
		return form.Controls.OfType<IndicatorWidget>().Single();
	}

	protected static T Element<T>(Form form, string name) where T : Element
	{
		return (T)Widget(form).Instrument.GetObject(name);
	}

	protected static ToolStripMenuItem Item(Form form, string menuItem)
	{
		return (ToolStripMenuItem)Widget(form).ContextMenuStrip.Items[menuItem];
	}

	protected static ToolStripMenuItem Click(Form form, string menuItem)
	{
		ToolStripMenuItem item = Item(form, menuItem);
		item.PerformClick();
		return item;
	}

	/// <summary>
	/// Raises a control's event as Windows Forms does, through its protected On method.
	/// </summary>
	protected static void Raise(Control control, string method, EventArgs e)
	{
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
	}

	/// <summary>
	/// Runs the message loop, and so timer1, until the condition holds or the time is up.
	/// </summary>
	protected static void Pump(Func<bool> until, double seconds = 5)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!until() && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	/// <summary>
	/// Writes a value into the named map, as the simulator's data server does.
	/// </summary>
	protected static void Write<TMap>(string field, double value)
	{
		using (MemoryMappedFile file = MemoryMappedFile.OpenExisting(typeof(TMap).Name))
		using (MemoryMappedViewAccessor view = file.CreateViewAccessor())
		{
			view.Write((long)Marshal.OffsetOf(typeof(TMap).BaseType.GetGenericArguments()[1], field), value);
		}
	}

	/// <summary>
	/// Writes or reads the panel's last button press.
	/// </summary>
	protected static string Press(string button = null)
	{
		using (MemoryMappedFile file = MemoryMappedFile.OpenExisting(nameof(ButtonData)))
		using (MemoryMappedViewAccessor view = file.CreateViewAccessor())
		{
			byte[] text = new byte[64];
			if (button != null)
			{
				Encoding.ASCII.GetBytes(button, 0, button.Length, text, 0);
				view.WriteArray(0, text, 0, text.Length);
			}
			view.ReadArray(0, text, 0, text.Length);
			return Encoding.ASCII.GetString(text).Split('\0')[0];
		}
	}
}
