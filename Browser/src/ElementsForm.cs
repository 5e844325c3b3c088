using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Enters or edits an observation's orbital target: MPC 1-line orbital elements, or a set
	/// of 4 ephemeris positions, one per line. DBString is the text as the database keeps it.
	/// </summary>
	public class ElementsForm : Form
	{
		private TextBox txtElements;
		private Button btnOK;
		private Button btnCancel;

		public ElementsForm()
		{
			Label lbl = new Label();
			lbl.Text = "MPC 1-line orbital elements, or a set of 4 ephemeris positions (one per line):";
			lbl.Location = new Point(8, 8);
			lbl.Size = new Size(560, 18);
			txtElements = new TextBox();
			txtElements.Multiline = true;
			txtElements.WordWrap = false;
			txtElements.ScrollBars = ScrollBars.Both;
			txtElements.Font = new Font("Lucida Console", 9F);
			txtElements.Location = new Point(8, 30);
			txtElements.Size = new Size(560, 100);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(412, 140);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(493, 140);
			Controls.AddRange(new Control[] { lbl, txtElements, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(576, 172);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Orbital Elements";
		}

		public string DBString
		{
			get { return txtElements.Text.Trim(); }
			set { txtElements.Text = value; }
		}
	}
}
