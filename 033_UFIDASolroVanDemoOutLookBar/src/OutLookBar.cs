/*
 * Hosts a single VivantList, set one pixel in from each edge and anchored on all four sides, and
 * passes row, scroll and selection calls through to it while drawing an inset border around it.
 * Adding a row also anchors that row to the bottom of the list and fires its click, so the newest
 * row becomes the active one.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// Summary description for OutLookBar.
	/// </summary>
	public class OutLookBar : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private VivantList vivantList1;
		private System.ComponentModel.Container components = null;

		public OutLookBar()
		{
			InitializeComponent();
			// ResizeRedraw repaints the whole control on every resize, so the border drawn in
			// OnPaint follows the new client rectangle.
			ResizeRedraw = true;
			SetStyle(ControlStyles.DoubleBuffer, true);  
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			UpdateStyles();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vivantList1 = new VivantList();
			this.SuspendLayout();
			// 
			// vivantList1
			// 
			this.vivantList1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			this.vivantList1.BackColor = Color.White;
			this.vivantList1.Location = new System.Drawing.Point(1, 1);
			this.vivantList1.Name = "vivantList1";
			this.vivantList1.SelectActiveRow = false;
			this.vivantList1.Size = new System.Drawing.Size(98,98);
			this.vivantList1.TabIndex = 0;
			// 
			// OutLookBar
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.vivantList1);
			this.Name = "OutLookBar";
			this.Size = new System.Drawing.Size(100, 100);
			this.ResumeLayout(false);

		}
		#endregion
		#region Paint

		protected override void OnPaint(PaintEventArgs e)
		{
			// The border is drawn on ClientRectangle before the base paint; the one-pixel gap
			// around the list keeps it visible.
			ControlPaint.DrawBorder (e.Graphics, ClientRectangle, SystemColors.ControlLightLight, ButtonBorderStyle.Inset);
			base.OnPaint(e);
		}
		#endregion   

		#region RowControl
		public void AddRow(OutLookWrapper Row)
		{
			vivantList1.AddRow(Row);
			// The new row is the last child, at index Count-1. It is anchored to the bottom so it
			// is in view before its click runs.
			RowtoBottom(vivantList1.Controls.Count-1);
			((OutLookWrapper)(vivantList1.Controls[vivantList1.Controls.Count-1])).PerformClick();
		}

		public void RemoveRow(int index)
		{
			vivantList1.RemoveRow(index);
		}

		public void InsertRow(int index, VivantRow Row)
		{
			vivantList1.InsertRow(index, Row);
		}

		public void ClearRows()
		{
			vivantList1.ClearRows();
		}

		public int RowCount
		{
			// Counts the list's child controls, which are its rows.
			get {return vivantList1.Controls.Count;}
		}
		#endregion

		#region ScrollToRows
		public void SelectRow(int index)
		{
			vivantList1.SelectRow(index);
		}

		public void ScrolltoRow(int index)
		{
			vivantList1.ScrolltoRow(index);
		}
    
		public void RowtoBottom(int index)
		{
			vivantList1.RowtoBottom(index);
		}
    
		public void RowtoTop(int index)
		{
			vivantList1.RowtoTop(index);
		}
		#endregion
	}
}
