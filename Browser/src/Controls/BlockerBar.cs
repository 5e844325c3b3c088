/*
 * Draws a title strip across the padded area: the background colour first, then the optional image
 * at the left, then the title text, then a dark rule along the bottom. Each property setter calls
 * Invalidate, so a change shows on the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO.Scheduler.Controls
{
	/// <summary>
	/// The title bar over the page area: an optional image and the title of what is shown.
	/// </summary>
	public class BlockerBar : Control
	{
		private string m_Title = "";
		private Color m_TitleBackgroundColor = SystemColors.Control;
		private Color m_TitleColor = SystemColors.ControlText;
		private System.Drawing.Image m_TitleImage;

		public BlockerBar()
		{
			// User painting with double buffering; ResizeRedraw repaints the whole strip on resize
			// so the centred image and text stay in place.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Font = new Font("Trebuchet MS", 12F, FontStyle.Bold);
		}

		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; Invalidate(); }
		}

		public Color TitleBackgroundColor
		{
			get { return m_TitleBackgroundColor; }
			set { m_TitleBackgroundColor = value; Invalidate(); }
		}

		public Color TitleColor
		{
			get { return m_TitleColor; }
			set { m_TitleColor = value; Invalidate(); }
		}

		public System.Drawing.Image TitleImage
		{
			get { return m_TitleImage; }
			set { m_TitleImage = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			using (SolidBrush b = new SolidBrush(m_TitleBackgroundColor))
				e.Graphics.FillRectangle(b, r);
			if (m_TitleImage != null)
			{
				// The image is centred vertically in the padded area; e.g. a height of 30 and an
				// image 16 high put its top at 7.
				e.Graphics.DrawImage(m_TitleImage, r.Left, r.Top + (r.Height - m_TitleImage.Height) / 2);
				// The text rectangle starts 4 pixels past the image, and the rule below also
				// starts from this shifted left edge.
				r.X += m_TitleImage.Width + 4;
				r.Width -= m_TitleImage.Width + 4;
			}
			// EndEllipsis cuts off a title that is too long with "..." instead of wrapping it.
			TextRenderer.DrawText(e.Graphics, m_Title, Font, r, m_TitleColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			using (Pen p = new Pen(SystemColors.ControlDark))
				e.Graphics.DrawLine(p, r.Left, Height - Padding.Bottom - 1, Width - Padding.Right, Height - Padding.Bottom - 1);
		}
	}
}
