using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Asks how to set the image folder of everything under an object: Yes = choose a folder,
	/// No = clear it (the default folder is used), Cancel = leave it.
	/// </summary>
	public class FolderDialog : Form
	{
		public FolderDialog()
		{
			Label lbl = new Label();
			lbl.Text = "Set the folder into which the images of all ImageSets under this item are stored. " +
				"Choose a folder, or use the default folder.";
			lbl.Location = new Point(8, 8);
			lbl.Size = new Size(330, 44);
			Button btnChoose = new Button();
			btnChoose.Text = "Choose...";
			btnChoose.DialogResult = DialogResult.Yes;
			btnChoose.Location = new Point(8, 60);
			btnChoose.Size = new Size(100, 23);
			Button btnDefault = new Button();
			btnDefault.Text = "Use default";
			btnDefault.DialogResult = DialogResult.No;
			btnDefault.Location = new Point(123, 60);
			btnDefault.Size = new Size(100, 23);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(238, 60);
			btnCancel.Size = new Size(100, 23);
			Controls.AddRange(new Control[] { lbl, btnChoose, btnDefault, btnCancel });
			AcceptButton = btnChoose;
			CancelButton = btnCancel;
			ClientSize = new Size(346, 92);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Folder for ImageSets";
		}
	}
}
