/*
 * Panel, pages and collection point to each other: the collection's m_Owner is the panel, and its
 * Add and Remove call Attach and Detach, which make each page a child control and lay out again.
 * HeaderRect works out every header's position from SelectedIndex and TabHeight, and layout, hit
 * testing, painting and the rename box all use it, so they agree on where headers are. A rename
 * shows a temporary TextBox over the header, and CloseEditor both commits and cancels it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ALRINO.Scheduler.Controls
{
	/// <summary>
	/// A vertical tab panel: one header bar per page, stacked. The headers up to the selected
	/// page sit at the top, the rest at the bottom, and the selected page fills the space
	/// between. A mouse press on a header raises TabPageMouseDown with the page as sender; a left
	/// press then selects the page, and SelectedIndexChanged is raised with the new page as
	/// sender. A page's header can be renamed in place (TabPage.BeginEdit, then AfterLabelEdit).
	/// </summary>
	public class GroupPanel : Control
	{
		private TabPageCollection m_Pages;
		private TabPage m_Selected;
		/// <summary>
		/// -1 means no header is hovered; it only changes while HotTrack is on.
		/// </summary>
		private int m_HotIndex = -1;
		private int m_TabHeight = 20;
		private Color m_ColorLeft = SystemColors.ControlLight;
		private Color m_ColorRight = SystemColors.ControlLight;
		private Color m_HotTrackColor = SystemColors.HotTrack;
		private Color m_TransparentColor = Color.Magenta;
		private System.Drawing.Image m_UpImage;
		private System.Drawing.Image m_DownImage;
		private TextBox m_EditBox;
		/// <summary>
		/// m_EditBox and m_EditPage are both set while a rename is open and both null otherwise.
		/// </summary>
		private TabPage m_EditPage;

		public event MouseEventHandler TabPageMouseDown;
		public event LabelEditEventHandler AfterLabelEdit;
		public event EventHandler SelectedIndexChanged;

		public GroupPanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			// Goes through the setter so the new collection's m_Owner is set.
			TabPages = new TabPageCollection();
		}

		#region Properties
		public TabPageCollection TabPages
		{
			get { return m_Pages; }
			set
			{
				// Clearing the old collection detaches each of its pages from this panel before
				// the new pages are attached.
				if (m_Pages != null) m_Pages.Clear();
				m_Pages = value;
				m_Pages.m_Owner = this;
				foreach (TabPage p in m_Pages) Attach(p);
				LayoutPages();
			}
		}

		public int SelectedIndex
		{
			get { return m_Selected == null ? -1 : m_Pages.IndexOf(m_Selected); }
			// An index out of range selects nothing.
			set { SelectedTab = (value < 0 || value >= m_Pages.Count) ? null : m_Pages[value]; }
		}

		public TabPage SelectedTab
		{
			get { return m_Selected; }
			set
			{
				// Choosing the selected page again does nothing and raises no event.
				if (value == m_Selected) return;
				m_Selected = value;
				LayoutPages();
				// Clearing the selection raises no SelectedIndexChanged.
				if (value != null && SelectedIndexChanged != null)
					SelectedIndexChanged(value, EventArgs.Empty);
			}
		}

		public int TabHeight
		{
			get { return m_TabHeight; }
			set { m_TabHeight = value; LayoutPages(); }
		}

		public Color ColorLeft
		{
			get { return m_ColorLeft; }
			set { m_ColorLeft = value; Invalidate(); }
		}

		public Color ColorRight
		{
			get { return m_ColorRight; }
			set { m_ColorRight = value; Invalidate(); }
		}

		public bool HotTrack { get; set; }

		public Color HotTrackColor
		{
			get { return m_HotTrackColor; }
			set { m_HotTrackColor = value; Invalidate(); }
		}

		/// <summary>Images for the headers (the Browser sets none).</summary>
		public ImageList ImageList { get; set; }

		/// <summary>The most characters a renamed header may have.</summary>
		public int LabelMaxLenght { get; set; } = 32767;

		/// <summary>The colour of UpImage and DownImage that is drawn as transparent.</summary>
		public Color TransparentColor
		{
			get { return m_TransparentColor; }
			set { m_TransparentColor = value; Invalidate(); }
		}

		/// <summary>Drawn on the headers below the selected page (a click moves them up).</summary>
		public System.Drawing.Image UpImage
		{
			get { return m_UpImage; }
			set { m_UpImage = value; Invalidate(); }
		}

		/// <summary>Drawn on the headers above the selected page (a click moves them down).</summary>
		public System.Drawing.Image DownImage
		{
			get { return m_DownImage; }
			set { m_DownImage = value; Invalidate(); }
		}
		#endregion

		#region Pages and layout
		internal void Attach(TabPage p)
		{
			p.m_Owner = this;
			// Each page starts hidden; LayoutPages shows only the selected one.
			p.Visible = false;
			Controls.Add(p);
			LayoutPages();
		}

		internal void Detach(TabPage p)
		{
			// Removing the selected page leaves nothing selected and raises no
			// SelectedIndexChanged.
			if (p == m_Selected) m_Selected = null;
			// An open rename of a page being removed is cancelled.
			if (p == m_EditPage) CloseEditor(true);
			Controls.Remove(p);
			p.m_Owner = null;
			LayoutPages();
		}

		internal Rectangle HeaderRect(int index)
		{
			int sel = SelectedIndex;
			int n = m_Pages.Count;
			// With 5 pages, TabHeight 20, Height 200 and page 1 selected, the headers are at 0,
			// 20, 140, 160 and 180. With no selection, all of them stack from the top.
			int y = (sel < 0 || index <= sel) ? index * m_TabHeight
				: Height - (n - index) * m_TabHeight;
			return new Rectangle(0, y, Width, m_TabHeight);
		}

		private void LayoutPages()
		{
			if (m_Pages == null) return;
			int sel = SelectedIndex;
			foreach (TabPage p in m_Pages)
			{
				if (p == m_Selected)
				{
					// The selected page fills the gap between its own header and the next one; in
					// the example above that is 40 to 140. Math.Max keeps the height at 0 when the
					// panel is too short.
					int top = (sel + 1) * m_TabHeight;
					int bottom = Height - (m_Pages.Count - sel - 1) * m_TabHeight;
					p.Bounds = new Rectangle(0, top, Width, Math.Max(0, bottom - top));
					p.Visible = true;
				}
				else
					p.Visible = false;
			}
			// Header positions depend on the selection, so the headers are repainted.
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutPages();
		}

		private int HeaderAt(Point pt)
		{
			for (int i = 0; i < m_Pages.Count; i++)
				if (HeaderRect(i).Contains(pt)) return i;
			return -1;
		}
		#endregion

		#region Mouse and painting
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int i = HeaderAt(e.Location);
			if (i < 0) return;
			TabPage page = m_Pages[i];
			// Raised for any button before the selection changes, with the page rather than the
			// panel as sender.
			if (TabPageMouseDown != null) TabPageMouseDown(page, e);
			if (e.Button == MouseButtons.Left) SelectedTab = page;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int i = HotTrack ? HeaderAt(e.Location) : -1;
			if (i != m_HotIndex) { m_HotIndex = i; Invalidate(); }
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (m_HotIndex != -1) { m_HotIndex = -1; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int sel = SelectedIndex;
			for (int i = 0; i < m_Pages.Count; i++)
			{
				Rectangle r = HeaderRect(i);
				// Headers with no area are skipped; the gradient brush can't take an empty
				// rectangle.
				if (r.Width <= 0 || r.Height <= 0) continue;
				using (LinearGradientBrush b = new LinearGradientBrush(r, m_ColorLeft, m_ColorRight, LinearGradientMode.Horizontal))
					e.Graphics.FillRectangle(b, r);
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.RaisedInner);
				// The text is inset 4 pixels on each side.
				Rectangle tr = new Rectangle(r.X + 4, r.Y, r.Width - 8, r.Height);
				TabPage p = m_Pages[i];
				// Headers above the selected page show DownImage and those below it show UpImage;
				// the selected header, or every header when nothing is selected, shows none.
				System.Drawing.Image arrow = (sel < 0 || i == sel) ? null : (i < sel ? m_DownImage : m_UpImage);
				if (arrow != null)
				{
					// MakeTransparent works on a copy, so the original image is left unchanged.
					using (Bitmap bmp = new Bitmap(arrow))
					{
						bmp.MakeTransparent(m_TransparentColor);
						e.Graphics.DrawImage(bmp, r.Right - bmp.Width - 4, r.Y + (r.Height - bmp.Height) / 2);
					}
					// The text area gives up the arrow's width plus a 4-pixel gap.
					tr.Width -= arrow.Width + 4;
				}
				Color c = (HotTrack && i == m_HotIndex) ? m_HotTrackColor : ForeColor;
				// The selected header is drawn bold.
				using (Font f = new Font(Font, i == sel ? FontStyle.Bold : FontStyle.Regular))
					TextRenderer.DrawText(e.Graphics, p.Text, f, tr, c,
						TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}
		#endregion

		#region Header rename
		internal void OpenEditor(TabPage p)
		{
			int i = m_Pages.IndexOf(p);
			if (i < 0) return;
			// A rename already open on another page is cancelled first.
			CloseEditor(true);
			m_EditPage = p;
			m_EditBox = new TextBox();
			m_EditBox.MaxLength = LabelMaxLenght;
			m_EditBox.Text = p.Text;
			// The box covers the header at the moment it opens.
			m_EditBox.Bounds = HeaderRect(i);
			m_EditBox.KeyDown += EditBox_KeyDown;
			// Leaving the box commits the edit, as Enter does.
			m_EditBox.LostFocus += delegate { CloseEditor(false); };
			Controls.Add(m_EditBox);
			m_EditBox.BringToFront();
			m_EditBox.Focus();
			m_EditBox.SelectAll();
		}

		private void EditBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) { e.Handled = true; CloseEditor(false); }
			else if (e.KeyCode == Keys.Escape) { e.Handled = true; CloseEditor(true); }
		}

		private void CloseEditor(bool cancel)
		{
			// The fields are cleared before the box is removed and disposed, so a LostFocus raised
			// during removal finds them null and returns here.
			if (m_EditBox == null) return;
			TextBox box = m_EditBox;
			TabPage page = m_EditPage;
			m_EditBox = null;
			m_EditPage = null;
			Controls.Remove(box);
			box.Dispose();
			// An unchanged label raises no event.
			if (cancel || box.Text == page.Text) return;
			LabelEditEventArgs e = new LabelEditEventArgs(m_Pages.IndexOf(page), box.Text);
			if (AfterLabelEdit != null) AfterLabelEdit(this, e);
			// A handler can veto the new text by setting CancelEdit.
			if (!e.CancelEdit) page.Text = e.Label;
		}
		#endregion

		/// <summary>
		/// One page of the panel; its header shows Text. Controls put on it with AddControl
		/// fill it.
		/// </summary>
		public class TabPage : Panel
		{
			/// <summary>
			/// Set by Attach and cleared by Detach.
			/// </summary>
			internal GroupPanel m_Owner;

			public TabPage(string text)
			{
				Text = text;
			}

			public int Index
			{
				// -1 when the page belongs to no panel.
				get { return m_Owner == null ? -1 : m_Owner.TabPages.IndexOf(this); }
			}

			/// <summary>The middle of the page's header, in the panel's coordinates.</summary>
			public Point CenterPoint
			{
				get
				{
					// Point.Empty when the page belongs to no panel.
					if (m_Owner == null) return Point.Empty;
					Rectangle r = m_Owner.HeaderRect(Index);
					return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
				}
			}

			public void AddControl(Control c)
			{
				c.Dock = DockStyle.Fill;
				Controls.Add(c);
			}

			/// <summary>Starts renaming the header in place; the panel raises AfterLabelEdit.</summary>
			public void BeginEdit()
			{
				if (m_Owner != null) m_Owner.OpenEditor(this);
			}

			protected override void OnTextChanged(EventArgs e)
			{
				base.OnTextChanged(e);
				// The owner draws the header text, so it repaints when Text changes.
				if (m_Owner != null) m_Owner.Invalidate();
			}
		}
	}

	/// <summary>The pages of a GroupPanel, in header order.</summary>
	public class TabPageCollection : IEnumerable
	{
		/// <summary>
		/// The list order is the header order from top to bottom.
		/// </summary>
		private ArrayList m_List = new ArrayList();
		internal GroupPanel m_Owner;

		public int Count
		{
			get { return m_List.Count; }
		}

		public GroupPanel.TabPage this[int index]
		{
			get { return (GroupPanel.TabPage)m_List[index]; }
		}

		public int IndexOf(GroupPanel.TabPage page)
		{
			return m_List.IndexOf(page);
		}

		public void Add(GroupPanel.TabPage page)
		{
			m_List.Add(page);
			// A collection that isn't yet a panel's TabPages only stores the page; it is attached
			// when the collection is assigned.
			if (m_Owner != null) m_Owner.Attach(page);
		}

		public void Remove(GroupPanel.TabPage page)
		{
			// A page not in the collection is ignored.
			if (!m_List.Contains(page)) return;
			m_List.Remove(page);
			if (m_Owner != null) m_Owner.Detach(page);
		}

		public void Remove(int index)
		{
			// An index out of range throws from the list indexer.
			Remove(this[index]);
		}

		/// <summary>
		/// Each page is removed from the end through Remove, so each one is detached as well.
		/// </summary>
		public void Clear()
		{
			while (m_List.Count > 0) Remove(this[m_List.Count - 1]);
		}

		public IEnumerator GetEnumerator()
		{
			// Adding or removing pages while enumerating makes the enumerator throw.
			return m_List.GetEnumerator();
		}
	}
}
