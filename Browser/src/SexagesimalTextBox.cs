using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// A text box bound to a decimal value (hours or degrees) that shows and accepts it in
	/// sexagesimal form, with Decimals places on the seconds. The Text binding gets a Format and
	/// a Parse handler as soon as it is added.
	/// </summary>
	public abstract class SexagesimalTextBox : TextBox
	{
		private short m_Decimals;

		protected SexagesimalTextBox()
		{
			DataBindings.CollectionChanged += new CollectionChangeEventHandler(Bindings_CollectionChanged);
		}

		public short Decimals
		{
			get { return m_Decimals; }
			set { m_Decimals = value; }
		}

		protected abstract string FormatValue(double value);

		private void Bindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			Binding b = e.Element as Binding;
			if (e.Action != CollectionChangeAction.Add || b == null || b.PropertyName != "Text")
				return;
			b.Format += delegate(object o, ConvertEventArgs ce)
			{
				if (ce.Value is double) ce.Value = FormatValue((double)ce.Value);
			};
			b.Parse += delegate(object o, ConvertEventArgs ce)
			{
				if (ce.Value is string) ce.Value = Sexagesimal.Parse((string)ce.Value);
			};
			b.ReadValue();
		}
	}

	/// <summary>Right ascension in hours, as hh:mm:ss.</summary>
	public class HmsTextBox : SexagesimalTextBox
	{
		protected override string FormatValue(double value)
		{
			return Sexagesimal.FormatHMS(value, Decimals);
		}
	}

	/// <summary>Declination in degrees, as dd° mm' ss".</summary>
	public class DmsTextBox : SexagesimalTextBox
	{
		protected override string FormatValue(double value)
		{
			return Sexagesimal.FormatDMS(value, Decimals);
		}
	}
}
