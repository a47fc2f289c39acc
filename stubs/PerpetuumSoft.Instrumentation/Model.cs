// Stand-in for the model of the commercial PerpetuumSoft Instrumentation library: the elements
// that NavIndicatorForm looks up, built from the plain text of IndicatorWidget.InstrumentationStream.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PerpetuumSoft.Instrumentation.Model
{
	public class Instrument
	{
		internal readonly List<Element> elements = new List<Element>();

		internal event EventHandler Changed;

		/// <summary>
		/// Builds one element a line: type (under this namespace), name, left, top, width, height and
		/// an optional text.
		/// </summary>
		internal Instrument(string stream)
		{
			foreach (string line in (stream ?? "").Split('\n'))
			{
				string[] parts = line.Trim().Split(new[] { ' ' }, 7);
				if (parts.Length < 6)
				{
					continue;
				}
				Element element = (Element)Activator.CreateInstance(GetType().Assembly.GetType(GetType().Namespace + "." + parts[0], true));
				element.instrument = this;
				element.Name = parts[1];
				element.bounds = new Rectangle(int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[4]), int.Parse(parts[5]));
				element.text = parts.Length > 6 ? parts[6] : "";
				elements.Add(element);
			}
		}

		public Element GetObject(string name)
		{
			return elements.FirstOrDefault(element => element.Name == name);
		}

		public void Recalculate()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class Element
	{
		private bool visible = true;
		internal Instrument instrument;
		internal Rectangle bounds;
		internal string text;

		public string Name { get; internal set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				instrument.Recalculate();
			}
		}

		internal virtual string Display => text;
	}

	public class Slider : Element
	{
		private double value;

		public double Value
		{
			get { return value; }
			set
			{
				this.value = value;
				instrument.Recalculate();
			}
		}

		internal override string Display => text + " " + value;
	}

	public class Label : Element
	{
	}

	public class Group : Element
	{
	}
}

namespace PerpetuumSoft.Instrumentation.Model.Specialized
{
	public class Digits : Element
	{
	}
}
