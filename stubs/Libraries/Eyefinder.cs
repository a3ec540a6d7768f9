// Stand-in for TD.Eyefinder, a commercial navigation bar that can't be had here. It covers only the
// members this project calls: a header, the selected pane's contents, and a button for each pane.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TD.Eyefinder
{
	public class NavigationPane : Panel
	{
		public Image SmallImage { get; set; }

		/// <summary>
		/// In a bar, only the selected pane can be shown, whatever its caller asks.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			NavigationBar bar = Parent as NavigationBar;
			base.SetVisibleCore(value && (bar == null || bar.SelectedPane == this));
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Parent != null)
				Parent.Invalidate();
		}
	}

	/// <summary>
	/// Holds NavigationPanes in its Controls. Adding a pane selects it; removing the selected pane
	/// leaves none selected.
	/// </summary>
	public class NavigationBar : Control
	{
		private const int RowHeight = 26;
		private NavigationPane _SelectedPane;

		public event EventHandler SelectedPaneChanged;

		public int ShowPanes { get; set; }

		public Font HeaderFont { get; set; }

		public Font PaneFont { get; set; }

		public NavigationBar()
		{
			HeaderFont = PaneFont = Font;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public NavigationPane SelectedPane
		{
			get { return _SelectedPane; }
			set
			{
				if (_SelectedPane == value)
					return;

				_SelectedPane = value;
				foreach (Control control in Controls)
					control.Visible = control == value;

				PerformLayout();
				Invalidate();
				if (SelectedPaneChanged != null)
					SelectedPaneChanged(this, EventArgs.Empty);
			}
		}

		private Rectangle ButtonBounds(int index)
		{
			return new Rectangle(0, Height - (Controls.Count - index) * RowHeight, Width, RowHeight);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			SelectedPane = e.Control as NavigationPane;
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control == _SelectedPane)
				SelectedPane = null;
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (_SelectedPane != null)
				_SelectedPane.Bounds = new Rectangle(0, RowHeight, Width, Math.Max(0, ButtonBounds(0).Top - RowHeight));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle header = new Rectangle(0, 0, Width, RowHeight);
			e.Graphics.FillRectangle(SystemBrushes.ControlDark, header);
			TextRenderer.DrawText(e.Graphics, _SelectedPane == null ? Text : _SelectedPane.Text, HeaderFont, header, Color.White, TextFormatFlags.VerticalCenter);

			for (int i = 0; i < Controls.Count; i++)
			{
				NavigationPane pane = (NavigationPane)Controls[i];
				Rectangle button = ButtonBounds(i);
				ControlPaint.DrawButton(e.Graphics, button, pane == _SelectedPane ? ButtonState.Pushed : ButtonState.Normal);
				if (pane.SmallImage != null)
					e.Graphics.DrawImage(pane.SmallImage, button.X + 4, button.Y + 5, 16, 16);
				button.X += 24;
				TextRenderer.DrawText(e.Graphics, pane.Text, PaneFont, button, ForeColor, TextFormatFlags.VerticalCenter);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			for (int i = 0; i < Controls.Count; i++)
			{
				if (ButtonBounds(i).Contains(e.Location))
					SelectedPane = (NavigationPane)Controls[i];
			}
		}
	}
}
