// Stand-in for the commercial PerpetuumSoft Instrumentation widget: it builds its elements from
// InstrumentationStream and paints each visible one plainly as text, scaled by ZoomScale.
using PerpetuumSoft.Instrumentation.Model;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PerpetuumSoft.Instrumentation.Windows.Forms
{
	public class IndicatorWidget : UserControl
	{
		private string instrumentationStream;
		private double value;
		private double zoomScale = 1;

		public event EventHandler ValueChanged;

		public IndicatorWidget()
		{
			Instrument = new Instrument(null);
		}

		public Instrument Instrument { get; private set; }

		public bool HideFocusRectangle { get; set; }

		public double Minimum { get; set; }

		public double Maximum { get; set; }

		/// <summary>
		/// The slider that Value moves.
		/// </summary>
		public string SliderName { get; set; }

		public string InstrumentationStream
		{
			get { return instrumentationStream; }
			set
			{
				instrumentationStream = value;
				Instrument = new Instrument(value);
				Instrument.Changed += (sender, e) => Invalidate();
				Invalidate();
			}
		}

		public double Value
		{
			get { return value; }
			set
			{
				if (this.value == value)
				{
					return;
				}
				this.value = value;
				Slider slider = Instrument.GetObject(SliderName) as Slider;
				if (slider != null)
				{
					slider.Value = value;
				}
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public double ZoomScale
		{
			get { return zoomScale; }
			set
			{
				zoomScale = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The topmost visible element at that point of the control, or Background where no other is.
		/// </summary>
		public Element GetElementAt(int x, int y)
		{
			Point point = new Point((int)(x / zoomScale), (int)(y / zoomScale));
			return Instrument.elements.LastOrDefault(element => element.Visible && element.bounds.Contains(point)) ?? Instrument.GetObject("Background");
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.ScaleTransform((float)zoomScale, (float)zoomScale);
			foreach (Element element in Instrument.elements.Where(element => element.Visible))
			{
				e.Graphics.DrawString(element.Display, Font, Brushes.White, element.bounds);
			}
		}
	}
}
