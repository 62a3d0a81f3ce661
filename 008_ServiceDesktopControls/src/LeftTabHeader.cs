/*
 * Owner-drawn header for a vertical tab list that caches one background bitmap for its current
 * state and paints the title over it. An icon strip is split into up to three icons for the
 * normal, hover and selected looks. SetBmp rebuilds the cached bitmap whenever the strip, the icon
 * size, the selection or the hover flag changes. Selection takes priority over hover. A click only
 * marks this header selected, so clearing the other headers and running Action are left to the
 * owner.
 */
using ServiceDesktop.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ImageUtils = ServiceDesktop.Controls.ImageUtils;

namespace ServiceDesktop.Controls
{
	public class LeftTabHeader : UserControl
	{
		/// <summary>
		/// Background for the current state, built at the control's size when SetBmp runs and
		/// stretched to the current size in OnPaint.
		/// </summary>
		private Bitmap Bmp = null;
		private bool _mouseOver;
		private bool _isSelected;
		private Image _unselectedIcon;
		private Image _mouseOverIcon;
		private Image _selectedIcon;

		private Bitmap _iconGroup;
		/// <summary>
		/// Setting the strip re-splits it with the current IconSize, which is 16x16 unless changed,
		/// so setting IconSize afterwards splits it a second time.
		/// </summary>
		public Bitmap IconGroup
		{
			get { return _iconGroup; }
			set
			{
				_iconGroup = value;
				SplitIcons();
			}
		}

		private Size _iconSize = new Size(16, 16);
		public Size IconSize
		{
			get { return _iconSize; }
			set
			{
				_iconSize = value;
				SplitIcons();
			}
		}

		/// <summary>
		/// Pieces from SplitBitmap are taken in order as the unselected, hover and selected icons,
		/// and a strip yielding fewer than three leaves the missing icons unchanged. Nothing
		/// happens while the strip is null or the size is empty.
		/// </summary>
		private void SplitIcons()
		{
			if (_iconGroup == null || _iconSize.IsEmpty) return;
			List<Image> ls = ImageUtils.SplitBitmap(_iconGroup, _iconSize.Width, _iconSize.Height);
			if (ls == null) return;
			if (ls.Count > 0) _unselectedIcon = ls[0];
			if (ls.Count > 1) _mouseOverIcon = ls[1];
			if (ls.Count > 2) _selectedIcon = ls[2];
			SetBmp();
			Invalidate();
		}

		public LeftTabHeader()
		{
			// UserPaint with double buffering makes OnPaint responsible for all drawing, which is
			// done off-screen first.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			Size = new Size(159, 30);
			Margin = new Padding(0);
			BackColor = Color.Transparent;
			Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			SetBmp();
		}

		public LeftTabHeader(string title, Bitmap iconGroup, Action action) : this()
		{
			// Layout is suspended while the three assignments run, each of which may rebuild the
			// bitmap and redraw.
			this.SuspendLayout();
			Title = title;
			IconGroup = iconGroup;
			Action = action;
			this.ResumeLayout();
		}


		[Description("标题"), Category("Appearance")]
		public string Title
		{
			get { return this.Text; }
			set
			{
				this.Text = value;
				this.Invalidate();
			}
		}


		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				SetBmp();
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			if (Bmp != null)
			{
				g.DrawImage(Bmp, 0, 0, this.Width, this.Height);
			}
			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Near;

			// Text starts 45 px in, right of the icon drawn at x 20 (a 16 px icon ends at 36), and
			// is centred vertically.
			Rectangle rect = new Rectangle(45, 0, this.ClientRectangle.Width - 45, this.ClientRectangle.Height);
			Brush textBrush = IsSelected ? Brushes.White : Brushes.Black;
			// A disabled header always gets gray text, whatever its selection.
			if (this.Enabled)
				g.DrawString(this.Title, Font, textBrush, rect, sf);
			else
				g.DrawString(this.Title, Font, Brushes.Gray, rect, sf);

		}



		#region Action事件

		/// <summary>
		/// Callback kept for the owner to read; nothing in this control invokes it.
		/// </summary>
		private Action ad;
		public Action Action
		{
			get => ad;
			set => ad = value;
		}


		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Runs after base.OnClick has raised Click, so Click handlers still see the previous
			// IsSelected value.
			IsSelected = true;

		}


		private void SetBmp()
		{
			// Selected is checked first, so hovering over the selected header keeps the selected
			// look.
			if (IsSelected)
				Bmp = DrawSelectedBmp();
			else if (_mouseOver)
				Bmp = DrawMouseOverBmp();
			else
				Bmp = DrawUnSelectedBmp();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			_mouseOver = true;
			SetBmp();
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_mouseOver = false;
			SetBmp();
			Invalidate();
		}

		private Bitmap DrawUnSelectedBmp()
		{
			return DrawImage(null, null, _unselectedIcon);
		}

		private Bitmap DrawMouseOverBmp()
		{
			return DrawImage(null, "#eafbd1", _mouseOverIcon);
		}

		private Bitmap DrawSelectedBmp()
		{
			return DrawImage(null, "#4ab308", _selectedIcon);
		}

		/// <summary>
		/// Paints a fresh bitmap with a background fill (transparent when no colour string is
		/// given), then an outline only when a border colour is given, then the icon at x 20
		/// centred vertically; for example, height 30 and a 16 px icon give y 7.
		/// </summary>
		private Bitmap DrawImage(string borderColorStr, string backColorStr, Image icon)
		{
			int width = this.Width;
			int height = this.Height;
			Bitmap bmp = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				Color backColor = string.IsNullOrEmpty(backColorStr) ? Color.Transparent : ColorTranslator.FromHtml(backColorStr);
				using (Brush delBackBrush = new SolidBrush(backColor))
				{
					g.FillRectangle(delBackBrush, this.ClientRectangle);
				}

				if (!string.IsNullOrEmpty(borderColorStr))
				{
					using (Pen borderPen = new Pen(ColorTranslator.FromHtml(borderColorStr)))
					{
						g.DrawRectangle(borderPen, new Rectangle(1, -1, width, height));
					}
				}

				if (icon != null)
				{
					int x = 20;
					int y = (height - icon.Height) / 2;
					g.DrawImage(icon, x, y, icon.Width, icon.Height);
				}
			}
			return bmp;
		}
		#endregion
	}
}
