using System;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// The icon button of an OutLookRow: draws its Icon stretched over the whole control.
	/// </summary>
	public class CustomButton : Control
	{
		private Icon m_Icon;

		public CustomButton()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			UpdateStyles();
		}

		public Icon Icon
		{
			get {return m_Icon;}
			set
			{
				m_Icon = value;
				Invalidate();
			}
		}

		public void PerformClick(EventArgs e)
		{
			OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(m_Icon!=null)
				e.Graphics.DrawIcon(m_Icon, ClientRectangle);
		}
	}
}
