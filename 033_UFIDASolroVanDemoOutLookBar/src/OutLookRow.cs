using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// Summary description for OutLookRow.
	/// </summary>
	public class OutLookRow : VivantRow
	{
		private ViewMode m_Mode;
		/// <summary>
		/// Callback run by clicks on the icon or the label; it stays null until SetAction is
		/// called.
		/// </summary>
		private ButtonClicked m_ButtonClicked;
		private System.Windows.Forms.LinkLabel label1;
		private CustomButton customButton1;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OutLookRow()
		{
			InitializeComponent();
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
			this.customButton1 = new UFIDA.SolroVan.DemoOutLookBar.CustomButton();
			this.label1 = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// customButton1
			// 
			this.customButton1.BackColor = System.Drawing.Color.White;
			this.customButton1.ForeColor = System.Drawing.Color.Black;
			this.customButton1.Icon = null;
			this.customButton1.Location = new System.Drawing.Point(0, 0);
			this.customButton1.Name = "customButton1";
			this.customButton1.Size = new System.Drawing.Size(32, 32);
			this.customButton1.TabIndex = 2;
			this.customButton1.Click += new System.EventHandler(this.customButton1_Click);
			this.customButton1.MouseHover += new EventHandler(this.customButton1_MouseHover);
			this.customButton1.MouseLeave += new EventHandler(this.customButton1_MouseLeave);
			// 
			// label1
			// 
			this.label1.BackColor = Color.White;
			this.label1.ForeColor = Color.Black;
			this.label1.LinkBehavior = LinkBehavior.HoverUnderline;
			this.label1.LinkColor = Color.Black;
			this.label1.Location = new System.Drawing.Point(48, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.TabStop = true;
			this.label1.Text = "linkLabel1";
			this.label1.Click +=new EventHandler(customButton1_Click); 
			this.label1.MouseHover +=new EventHandler(label1_MouseHover);
			this.label1.MouseLeave +=new EventHandler(label1_MouseLeave);
			// 
			// OutLookRow
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.customButton1);
			this.Name = "OutLookRow";
			this.Size = new System.Drawing.Size(216, 64);
			this.ResumeLayout(false);
		}
		#endregion
        
		#region SmallIcon Layout Code
		/// <summary>
		/// Small-icon layout puts a 20x20 icon at (5,10) and left-aligned text starting at x=25. It
		/// reads Parent.ClientSize, so the row must already be inside a container.
		/// </summary>
		private void LayoutList()
		{
			SuspendLayout();
      
			customButton1.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			customButton1.Location = new Point(5,10);
			customButton1.Size = new Size(20, 20);

			label1.Location = new Point(25,10);
			label1.Size = new Size(ClientSize.Width, 20);
			label1.TextAlign = ContentAlignment.MiddleLeft;
			
			// The width follows the parent so the row spans the list. RowHeight must match the
			// 28-pixel height because the list steps from row to row by RowHeight, not by Height.
			Size = new Size(Parent.ClientSize.Width,28);
      
			RowHeight = 28;
      
			ResumeLayout(false);
		}
		#endregion
		#region LargeIcon Layout Code
		private void LayoutLargeIcon()
		{
			SuspendLayout();

			customButton1.Anchor = AnchorStyles.Top;
			// Places the 36-pixel icon near the horizontal middle; with a 216-pixel-wide row, x =
			// 216/2 - 19 = 89.
			customButton1.Location = new Point(ClientSize.Width/2 - 19,6);
			customButton1.Size = new Size(36, 36);
			// The text sits under the icon, centred across the full row width.
			label1.Location = new Point(0,46);
			label1.Size = new Size(ClientSize.Width, 16);
			label1.TextAlign = ContentAlignment.TopCenter;
			Size = new Size(Parent.ClientSize.Width,66);
			RowHeight = 66;
			ResumeLayout(false);
		}
		#endregion
		#region Layout
		private void LayoutRows(ViewMode Vmode)
		{
			// View modes other than these two leave the layout as it was; Update still runs.
			switch(Vmode)
			{
				case ViewMode.Large_Icons:
					LayoutLargeIcon();
					break;
				case ViewMode.List:
					LayoutList();
					break;
			}
			Update();
		}
		#endregion
		#region Events
		private void label1_MouseHover(object sender, EventArgs e)
		{
			label1.LinkColor = Color.Blue;
			label1.LinkBehavior = LinkBehavior.AlwaysUnderline;
		}

		private void label1_MouseLeave(object sender, EventArgs e)
		{
			label1.LinkColor = Color.Black;
			label1.LinkBehavior = LinkBehavior.HoverUnderline;
		}

		/// <summary>
		/// The button reuses the label's hover look, so pointing at either child highlights the
		/// text.
		/// </summary>
		private void customButton1_MouseHover(object sender, EventArgs e)
		{
			customButton1.Cursor = Cursors.Hand;
			label1_MouseHover(sender, e);
		}
		private void customButton1_MouseLeave(object sender, EventArgs e)
		{
			customButton1.Cursor = Cursors.Arrow;
			label1_MouseLeave(sender, e);
		}
		#endregion

		#region OutLookRow props
		public ViewMode Mode
		{
			get {return m_Mode;}
			// Setting Mode lays the row out at once, so it needs a parent (see LayoutList).
			set
			{
				m_Mode = value;
				LayoutRows(m_Mode);
			}
		}

		public Icon Icon
		{
			get 
			{
				return customButton1.Icon;
			}
			set
			{
				customButton1.Icon = value;
			}
		}
    
		/// <summary>
		/// The row's Text is the link label's text.
		/// </summary>
		public override string Text
		{
			get {return label1.Text;}
			set {label1.Text = value;}
		}
		#endregion

		#region Action Delegate
		public void SetAction(ButtonClicked ButtonClickFunction)
		{
			m_ButtonClicked = ButtonClickFunction;
		}
		#endregion

		#region Button Events
		/// <summary>
		/// Clicks on the icon and on the label both arrive here; with no callback set, nothing
		/// happens.
		/// </summary>
		private void customButton1_Click(object sender, System.EventArgs e)
		{
			if(m_ButtonClicked!=null)
				m_ButtonClicked();
		}
    
		public void label1_Click(object sender, EventArgs e)
		{
			customButton1.PerformClick(e);
		}
		#endregion
	}
}
