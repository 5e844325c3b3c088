// Stand-in for the outside Umbrae date/time picker, which can't be had: a DateTimePicker
// whose check box raises CheckedChanged, with only the members the Browser uses.
using System;
using System.Windows.Forms;

namespace Umbrae.Windows.Forms
{
	public class DateTimeSlicker : DateTimePicker
	{
		public event EventHandler CheckedChanged;

		public new bool Checked
		{
			get { return base.Checked; }
			set
			{
				if (base.Checked == value) return;
				base.Checked = value;
				OnCheckedChanged(EventArgs.Empty);
			}
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (CheckedChanged != null) CheckedChanged(this, e);
		}

		// The check box is toggled by the base control's own mouse and key handling.
		protected override void OnMouseDown(MouseEventArgs e)
		{
			bool was = base.Checked;
			base.OnMouseDown(e);
			if (was != base.Checked) OnCheckedChanged(EventArgs.Empty);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			bool was = base.Checked;
			base.OnKeyDown(e);
			if (was != base.Checked) OnCheckedChanged(EventArgs.Empty);
		}
	}
}
