// Stand-in for the outside Rilling balloon-message library, which can't be had: a small
// borderless window with an icon, a caption and a text, shown beside a point or a control
// and closed by a click or after a few seconds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rilling.Common.UI.Forms
{
	/// <summary>Where the balloon goes relative to its anchor and how it is sized.</summary>
	[Flags]
	public enum MessageBalloonOptions
	{
		Left = 1,	// may open to the left of the anchor
		Right = 2,	// may open to the right of the anchor
		Near = 4,	// sits right at the anchor rather than below it
		Fit = 8		// keeps the whole balloon on the screen
	}

	public class MessageBalloon : Form
	{
		private const int TIMEOUT_MS = 5000;
		private Timer m_Timer;

		private MessageBalloon(string text, string caption, Icon icon)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			Padding = new Padding(6);

			Label lblText = new Label();
			lblText.AutoSize = true;
			lblText.MaximumSize = new Size(300, 0);
			lblText.Text = text;
			lblText.Dock = DockStyle.Fill;
			Label lblCaption = new Label();
			lblCaption.AutoSize = true;
			lblCaption.Font = new Font(Font, FontStyle.Bold);
			lblCaption.Text = caption;
			lblCaption.Dock = DockStyle.Top;
			PictureBox pic = new PictureBox();
			pic.Size = new Size(36, 36);
			pic.Dock = DockStyle.Left;
			if (icon != null) pic.Image = icon.ToBitmap();
			Controls.Add(lblText);
			Controls.Add(lblCaption);
			Controls.Add(pic);

			Size textSize = TextRenderer.MeasureText(text, Font, new Size(300, 0), TextFormatFlags.WordBreak);
			Size capSize = TextRenderer.MeasureText(caption, lblCaption.Font);
			ClientSize = new Size(Math.Max(textSize.Width, capSize.Width) + 36 + 20,
				Math.Max(36, textSize.Height + capSize.Height) + 16);

			foreach (Control c in Controls) c.Click += delegate { Close(); };
			Click += delegate { Close(); };
			m_Timer = new Timer();
			m_Timer.Interval = TIMEOUT_MS;
			m_Timer.Tick += delegate { Close(); };
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) m_Timer.Dispose();
			base.Dispose(disposing);
		}

		public static void Show(string text, string caption, Icon icon, MessageBalloonOptions options, Point p)
		{
			MessageBalloon b = new MessageBalloon(text, caption, icon);
			Point at = p;
			if ((options & MessageBalloonOptions.Near) == 0) at.Y += 16;
			Rectangle screen = Screen.FromPoint(p).WorkingArea;
			// A balloon that would run off the right edge opens to the left of the anchor.
			if (at.X + b.Width > screen.Right && (options & MessageBalloonOptions.Left) != 0)
				at.X -= b.Width;
			if ((options & MessageBalloonOptions.Fit) != 0)
			{
				at.X = Math.Max(screen.Left, Math.Min(at.X, screen.Right - b.Width));
				at.Y = Math.Max(screen.Top, Math.Min(at.Y, screen.Bottom - b.Height));
			}
			b.Location = at;
			b.m_Timer.Start();
			b.Show();
		}

		public static void Show(string text, string caption, Icon icon, MessageBalloonOptions options, Control c)
		{
			Point p = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
			Show(text, caption, icon, options, p);
		}
	}
}
