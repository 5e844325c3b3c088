using System;
using System.Windows.Forms;

namespace ALRINO.Scheduler.Controls
{
	/// <summary>
	/// A TreeView whose label edits are started by code (BeginEdit) and checked before they are
	/// taken: ValidateLabelEdit may cancel the new label, and the edit is then started again.
	/// AfterLabelEdit handlers set the node's text themselves; the built-in edit is cancelled
	/// so their text stays.
	/// </summary>
	public class TreeLE : TreeView
	{
		public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);
		public event ValidateLabelEditEventHandler ValidateLabelEdit;

		public void BeginEdit()
		{
			if (SelectedNode == null) return;
			LabelEdit = true;
			SelectedNode.BeginEdit();
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			LabelEdit = false;
			if (e.Label == null) return;
			if (ValidateLabelEdit != null)
			{
				ValidateLabelEditEventArgs v = new ValidateLabelEditEventArgs(e.Label);
				ValidateLabelEdit(this, v);
				if (v.Cancel)
				{
					e.CancelEdit = true;
					TreeNode node = e.Node;
					BeginInvoke((MethodInvoker)delegate { SelectedNode = node; BeginEdit(); });
					return;
				}
			}
			base.OnAfterLabelEdit(e);
			e.CancelEdit = true;
		}
	}
}
