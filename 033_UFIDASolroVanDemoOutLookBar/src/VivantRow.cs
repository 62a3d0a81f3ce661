/*
 * A row control that switches between a selected and an unselected pair of colors. Changing its
 * BackColor or ForeColor, directly or through Selected, recolors its child controls through
 * SetColor. RowHeight and RowTop are kept apart from the control's size. The list steps from row
 * to row by RowHeight and reads RowTop when it works out edge slack and whether a row is fully in
 * view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// Summary description for VivantRow.
	/// </summary>
	/// 
	public class VivantRow : System.Windows.Forms.UserControl
	{
		private bool mIsSelected = false;

		private Color mSelForeColor = Color.White;
		private Color mSelBackColor = Color.Blue;   
    
		private Color mUSelBackColor = Color.WhiteSmoke;
		private Color mUSelForeColor = Color.Black;

		/// <summary>
		/// Layout height used by the list. It is independent of the control's Height, which
		/// InitializeComponent sets to 32, so a row can draw past its slot.
		/// </summary>
		private int myRowHeight = 24;
		/// <summary>
		/// Offset read by the list as bottom slack and as part of its fully-in-view test.
		/// </summary>
		private int myTop = 0;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VivantRow()
		{
			InitializeComponent();

			this.ControlAdded   += new ControlEventHandler(VivantRow_ControlAdded);
			this.ControlRemoved += new ControlEventHandler(VivantRow_ControlRemoved);
			this.BackColorChanged +=new EventHandler(VivantRow_BackColorChanged);
			this.ForeColorChanged +=new EventHandler(VivantRow_ForeColorChanged);
      
			SetStyle(ControlStyles.DoubleBuffer, true);  
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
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

		public int RowTop
		{
			get {return myTop;}
			set {myTop = value;}
		}

		public int RowHeight
		{
			get {return myRowHeight;}
			set {myRowHeight = value;}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = Color.White;
			this.Name = "VivantRow";
			this.Size = new System.Drawing.Size(648, 32);
		}
        
		/// <summary>
		/// Applies the SetColor rule to a newly added child and its descendants.
		/// </summary>
		private void VivantRow_ControlAdded(object sender, ControlEventArgs e)
		{
			SuspendLayout();
			for (int i=0;i<Controls.Count;i++)
			{
				SetColor(e.Control);
			}
			ResumeLayout(false);
		}

		private void VivantRow_ControlRemoved(object sender, ControlEventArgs e)
		{
			for (int i=0;i<Controls.Count;i++)
				SetColor(e.Control);
		}

		private void VivantRow_BackColorChanged(object sender, EventArgs e)
		{
			SetColor(this);
		}

		private void VivantRow_ForeColorChanged(object sender, EventArgs e)
		{
			SetColor(this);
		}
		#endregion
    
		#region Colors
		public Color SelectedBackColor
		{
			get {return mSelBackColor;}
			set {mSelBackColor = value;}
		}

		public Color SelectedForeColor
		{
			get {return mSelForeColor;}
			set {mSelForeColor = value;}
		}
    
		public Color UnSelectedBackColor
		{
			get {return mUSelBackColor;}
			set {mUSelBackColor = value;}
		}

		public Color UnSelectedForeColor
		{
			get {return mUSelForeColor;}
			set {mUSelForeColor = value;}
		}
		#endregion

		#region Changing display properties
		public bool Selected
		{
			get {return mIsSelected;}
			set
			{
				// Changing Selected swaps BackColor and ForeColor. That fires the color-changed
				// handlers, which recolor the children before the repaint.
				SuspendLayout();
				mIsSelected = value;
				SelectedChanger();
				Refresh();
				ResumeLayout();
			}
		}

		/// <summary>
		/// Recurses into the children first, then colors the given control; the row itself is never
		/// recolored here. Only controls whose runtime type is exactly System.Windows.Forms.Button
		/// take the row's colors and a hand cursor. Any other type, including classes derived from
		/// Button, is set to black text on white.
		/// </summary>
		public void SetColor(Control myControl)
		{
			for(int i=0; i <myControl.Controls.Count;i++)
				SetColor(myControl.Controls[i]);
      
			if(myControl != this)
			{
				if (myControl.GetType().ToString()!= "System.Windows.Forms.Button")
				{
					myControl.BackColor = Color.White;
					myControl.ForeColor = Color.Black;
				}
				else
				{
					myControl.BackColor	= BackColor;
					myControl.ForeColor = ForeColor;
					((Button)myControl).Cursor = Cursors.Hand;
				}
			}
		}

		/// <summary>
		/// Picks the color pair from mIsSelected. The defaults are white on blue when selected and
		/// black on WhiteSmoke otherwise.
		/// </summary>
		private void SelectedChanger()
		{
			if(mIsSelected)
			{
				BackColor = SelectedBackColor;
				ForeColor = SelectedForeColor;
			}
			else
			{
				BackColor = UnSelectedBackColor;
				ForeColor = UnSelectedForeColor;
			}
		}
		#endregion
	}
}
