/*
 * Lays out a vertical stack of VivantRow child controls without a scrollbar. One row, CurrRow, is
 * anchored to the top or bottom edge, its neighbours are placed above and below it, and rows out
 * of view are hidden. RowtoTop and RowtoBottom do this layout and record the anchor, which
 * ScrolltoRow, ResetDraw and the Resize handler reuse. Row numbers are child-control indices, and
 * SelectedRows holds the selected ones alongside each row's Selected flag. UIChangedEvent fires
 * after layout or selection changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// Summary description for VivantList.
	/// </summary>
	public class VivantList : System.Windows.Forms.UserControl
	{
		private ArrayList mSelectedRows;
		/// <summary>
		/// Which edge CurrRow was last anchored to; ResetDraw and resizing replay the same anchor.
		/// </summary>
		private enum CurrRowPosition {Top, Bottom};
		private int CurrRow = 0;
		private CurrRowPosition CurrentRowPosition = CurrRowPosition.Top;
		/// <summary>
		/// Extra pixels past the top and bottom edges within which rows are still placed and shown.
		/// BottomSlack is a row's RowTop, and TopSlack is that row's Height minus RowHeight plus
		/// RowTop.
		/// </summary>
		private int myTopSlack = 0;
		private int myBottomSlack = 0;
		private bool mySelectActiveRow = false;
		#region Events
		public event UIChanged UIChangedEvent;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VivantList()
		{
			InitializeComponent();
			mSelectedRows = new ArrayList();
      
			SetStyle(ControlStyles.DoubleBuffer, true);  
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Opaque, false);
			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.EnableNotifyMessage, false);
			UpdateStyles();
			Resize +=new EventHandler(VivantList_Resize);
		}
		#region Disposer

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Scrolling methods
		/// <summary>
		/// Example: with Height 100, 28-pixel rows and zero slack, RowtoTop(2) puts rows 2, 3, 4
		/// and 5 at y 0, 28, 56 and 84, then stops at 112, so Lastrow is 6. The upward pass puts
		/// row 1 at -28 and stops, so Visrows is 1. Row 0 and rows 6 onward are hidden.
		/// </summary>
		public void RowtoTop(int RowNumber)
		{
			int i;
			int Postion;
			int Visrows;
			int Lastrow;
			
			// Indices past the end are clamped to the last row. An empty list gives -1, and every
			// loop below is skipped.
			if(RowNumber >= Controls.Count)
				RowNumber = Controls.Count - 1;
			SuspendLayout();
			i=RowNumber;
			Postion = 0;
			Visrows=0;
			Lastrow=0;
			while(Postion <= Height+BottomSlack && (i>=0 && i < Controls.Count))
			{
//-----------Places each row from the top down and sizes it----------
				((VivantRow)Controls[i]).Location = new Point(0, Postion);
				((VivantRow)Controls[i]).Size = new Size(Width,Controls[i].Height);
				((VivantRow)Controls[i]).CreateControl();

				// With SelectActiveRow set, the anchored row is the only row this pass marks
				// selected. Each call appends its index again, so SelectedRows can hold repeats.
				if(SelectActiveRow)
				{
					if(i == RowNumber)
					{
						((VivantRow)Controls[i]).Selected = true;
						SelectedRows.Add(i);      
					}
					else
					{
						((VivantRow)Controls[i]).Selected = false;
						if(SelectedRows.Contains(i))
							SelectedRows.RemoveAt(SelectedRows.IndexOf(i));
					}
				}
				Postion = Postion + ((VivantRow)Controls[i]).RowHeight;
				i++;
			}
			// The second pass repeats the same walk only to show the rows, after all of them have
			// been positioned.
			i=RowNumber;
			Postion = 0;
			Visrows=0;
			Lastrow=0;
			while(Postion <= Height+BottomSlack && (i>=0 && i < Controls.Count))
			{
///-----------Shows each Row one by one as calculated------------
				((VivantRow)Controls[i]).Show();
				Postion = Postion + ((VivantRow)Controls[i]).RowHeight;
				i++;
			}
			Lastrow = i;
			Postion = 0;
			i=RowNumber;
			// Walks upward from the anchored row, stacking earlier rows at negative y until one
			// lies above -TopSlack. i ends at the first row kept.
			while((Postion >= -TopSlack && !(i >= Controls.Count)) && i > 0)
			{
				i--;
				Postion = Postion - ((VivantRow)Controls[i]).RowHeight;
				((VivantRow)Controls[i]).Location = new Point(0, Postion);
				((VivantRow)Controls[i]).Size = new Size(Width,Controls[i].Height);
			}
			Postion = 0;
			i=RowNumber;
			while((Postion >= -TopSlack && !(i >= Controls.Count)) && i > 0)
			{
				i--;
				Postion = Postion - ((VivantRow)Controls[i]).RowHeight;
				((VivantRow)Controls[i]).Show();
			}
			// Rows before Visrows and rows from Lastrow onward are out of view and get hidden.
			Visrows = i;
			Postion = 0;
			for(i=0;i<Visrows;i++)
				((VivantRow)Controls[i]).Hide();
			for(i=Lastrow;i<Controls.Count;i++)
			{
				if(Controls.Count>0)
					((VivantRow)Controls[i]).Hide();
			}
			ResumeLayout(false);
			// Storing the anchor lets ResetDraw and resizing rebuild the same view.
			CurrRow = RowNumber;
			CurrentRowPosition = CurrRowPosition.Top;
			Refresh();
			if(UIChangedEvent!=null)
				UIChangedEvent();
		}

		/// <summary>
		/// Puts the row's bottom on the control's bottom edge and stacks earlier rows upward.
		/// Example: with Height 100, 28-pixel rows and zero slack, RowtoBottom(5) puts rows 5, 4, 3
		/// and 2 at y 72, 44, 16 and -12. The test runs before each subtraction, so row 2 is still
		/// placed. Visrows becomes 2, and row 6, if present, goes at y 100, just below the view.
		/// </summary>
		public void RowtoBottom(int RowNumber)
		{
			int i;
			int Postion;
			int Visrows;
			int Lastrow;
			
			if(RowNumber >= Controls.Count)
				RowNumber = Controls.Count - 1;
			i=RowNumber;
			Postion = Height;
			Visrows=0;
			Lastrow=0;
			while(Postion >= -TopSlack && !(i<0))
			{
//-----------Places each row from the bottom up and sizes it---------------
				Postion = Postion - ((VivantRow)Controls[i]).RowHeight;
				((VivantRow)Controls[i]).Location = new System.Drawing.Point(0, Postion);
				((VivantRow)Controls[i]).Size = new Size(Width,Controls[i].Height);
				if(SelectActiveRow)
				{
					if(i == RowNumber)
					{
						((VivantRow)Controls[i]).Selected = true;
						SelectedRows.Add(i);      
					}
					else
					{
						((VivantRow)Controls[i]).Selected = false;
						if(SelectedRows.Contains(i))
							SelectedRows.RemoveAt(SelectedRows.IndexOf(i));
					}
				}
				((VivantRow)Controls[i]).Show();
				i--;      
			}
			// i stopped one above the last placed row, so i+1 is the first row kept.
			Visrows = i+1;
			Postion = Height;
			i=RowNumber+1;
			// Rows after the anchor start exactly at the bottom edge and are shown only within
			// BottomSlack.
			while((Postion <= Height+BottomSlack && i<Controls.Count))
			{
//---------Places each following row below the ListView and sizes them
				((VivantRow)Controls[i]).Location = new System.Drawing.Point(0, Postion);
				((VivantRow)Controls[i]).Size = new Size(Width,Controls[i].Height);
//-----------Shows each Row one by one as calculated------------
				((VivantRow)Controls[i]).Show();
				Postion = Postion + ((VivantRow)Controls[i]).RowHeight;
				i++;
			}
			Lastrow = i;
			for(i=0;i<Visrows;i++)
				((VivantRow)Controls[i]).Hide();
			for(i=Lastrow;i<Controls.Count;i++)
			{
				if(Controls.Count>0)
					((VivantRow)Controls[i]).Hide();
			}
			ResumeLayout(false);
			CurrRow = RowNumber;
			CurrentRowPosition = CurrRowPosition.Bottom;
			Refresh();
			if(UIChangedEvent!=null)
				UIChangedEvent();
		}

		public void ScrolltoRow(int RowNumber)
		{
			if(RowNumber < Controls.Count && RowNumber >=0)
			{
				// A row counts as fully in view when it is visible, starts at y 0 or lower, and
				// its y plus RowHeight plus RowTop is within Height. Only a row that fails this
				// test is scrolled.
				if(!(((VivantRow)Controls[RowNumber]).Visible && 
					((((VivantRow)Controls[RowNumber]).Location.Y >= 0 && 
					(((VivantRow)Controls[RowNumber]).Location.Y)+
					(((VivantRow)Controls[RowNumber]).RowHeight+
					((VivantRow)Controls[RowNumber]).RowTop) <= Height))))
				{
					// Rows after the current anchor go to the bottom edge and earlier rows go to
					// the top. An index equal to CurrRow leaves the view unchanged.
					if(RowNumber > CurrRow)
					{
						RowtoBottom(RowNumber);
					}
					else
					{
						if(RowNumber < CurrRow)
						{
							RowtoTop(RowNumber);
						}
					}
				}
//-----------Scrolls the Rows to bottom or top of ListView depending on 
//-----------where the rows are located when you click on the CurrRow
				if(SelectActiveRow)
				{
					// Selection here replaces any earlier selection with the single target row.
					CurrRow = RowNumber;
					ClearSelect();
					SelectRow(RowNumber);
				}
			}
			if(UIChangedEvent!=null)
				UIChangedEvent();
		}

		/// <summary>
		/// Returns the row covering a pixel offset measured from the first row's top, found by
		/// summing RowHeight values. Example: with 28-pixel rows, pixel 30 passes 0 and 28, giving
		/// row 1. Pixels beyond the total give the last row, and a negative pixel or an empty list
		/// gives -1.
		/// </summary>
		public int VerticalPixelToRow(int Pixel)
		{
			int i = 0;
			int RowNum = -1;
			while(i <= Pixel & RowNum < Controls.Count - 1)
			{
				RowNum++;
				i += ((VivantRow)Controls[RowNum]).RowHeight;
			}
			return RowNum;
		}
    
		#endregion
		#region Properties
		/// <summary>
		/// Offset of the view's top edge within the whole stack of rows. When anchored at the top,
		/// it is the sum of RowHeight values before CurrRow. When anchored at the bottom, CurrRow's
		/// height is added and Height subtracted. Example: CurrRow 5, 28-pixel rows and Height 100
		/// give 140 at the top, or 140+28-100 = 68 at the bottom.
		/// </summary>
		public int CurrentPostion 
		{
			get
			{
				int i=0;
				int j=0;
				while(j < CurrRow)
				{
					if(CurrRow > -1)
						i += ((VivantRow)Controls[j]).RowHeight;
					j++;
				}
				if(CurrentRowPosition == CurrRowPosition.Top)
				{
					return i;
				}
				else
				{
					if(!(CurrRow < 0 || CurrentRow > Controls.Count))
						return i + ((VivantRow)Controls[CurrRow]).RowHeight - Height;
					return 0;
				}
			}		
		}
		#endregion
		#region SelectionMethods
		/// <summary>
		/// Adds the index only once and marks the row, then repaints and notifies listeners;
		/// UnSelectRow does neither.
		/// </summary>
		public void SelectRow(int RowNumber)
		{
			if(!mSelectedRows.Contains(RowNumber))
				mSelectedRows.Add(RowNumber);
			((VivantRow)(Controls[RowNumber])).Selected = true;
			Refresh();
			if(UIChangedEvent!=null)
				UIChangedEvent();
		}

		/// <summary>
		/// Removes only the last occurrence of the index, so any repeated entries stay.
		/// </summary>
		public void UnSelectRow(int RowNumber)
		{
			if(mSelectedRows.Contains(RowNumber))
				mSelectedRows.RemoveAt(mSelectedRows.LastIndexOf(RowNumber));
			((VivantRow)(Controls[RowNumber])).Selected = false;
		}

		/// <summary>
		/// Unmarks every listed row before emptying the list, so each stored index must still be a
		/// valid child index.
		/// </summary>
		public void ClearSelect()
		{
			for(int i=0;i<mSelectedRows.Count;i++)
			{
				((VivantRow)(Controls[(int)mSelectedRows[i]])).Selected = false;
			}
			mSelectedRows.Clear();
		}
		#endregion    
		#region RowControl
		public void AddRow(VivantRow Row)
		{
			SuspendLayout();
			Row.Hide();
			Controls.Add(Row);
			// The slack comes from the newest row and applies to every row from then on.
			myBottomSlack = Row.RowTop;
			myTopSlack = Row.Height - (Row.RowHeight + Row.RowTop);
			ResumeLayout();
		}

		public void AddRows(VivantRow[] Rows)
		{
			// Needs at least one row, because the slack is read from Rows[0]. The rows stay hidden
			// until a layout shows them.
			for(int i=0;i<Rows.Length; i++)
				Rows[i].Hide();
			Controls.AddRange(Rows);
			myBottomSlack = Rows[0].RowTop;
			myTopSlack = Rows[0].Height - (Rows[0].RowHeight + Rows[0].RowTop);
		}

		public void RemoveRow(int index)
		{
			SuspendLayout();
			// Drops every entry for the removed index, then shifts larger indices down so they
			// still point to the same rows. Example: selections {2,5} with row 3 removed become
			// {2,4}.
			while(mSelectedRows.Contains(index))
				mSelectedRows.Remove(index);
			for(int i=0;i<mSelectedRows.Count;i++)
				if((int)mSelectedRows[i] > index)
					mSelectedRows[i] = (int)mSelectedRows[i] - 1;
			Controls.RemoveAt(index);
			ResetDraw();
			ResumeLayout();
		}

		public void RemoveRow(VivantRow Row)
		{
			SuspendLayout();
			Controls.Remove(Row);
			ResetDraw();
			ResumeLayout();
		}

		public void InsertRow(int index, VivantRow Row)
		{
			SuspendLayout();
			Row.Hide();
			Controls.Add(Row);
			// Add appends the row at the end, so SetChildIndex moves it to the requested position
			// and later rows' indices rise by one.
			Controls.SetChildIndex(Row, index);
			ResetDraw();
			myBottomSlack = Row.RowTop;
			myTopSlack = Row.Height - (Row.RowHeight + Row.RowTop);
			ResumeLayout();
		}

		public void ClearRows()
		{
			SuspendLayout();
			ClearSelect();
			Controls.Clear();
			ResumeLayout();
		}

		/// <summary>
		/// Sum of RowHeight values, not of the controls' actual heights.
		/// </summary>
		public int TotalHeight
		{
			get
			{
				int Height = 0;
				for(int i=0;i<Controls.Count;i++)
					Height += ((VivantRow)Controls[i]).RowHeight;
				return Height;
			}
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Hides every row, then replays the last anchor on CurrRow, clamped to the last index. An
		/// empty list sets CurrRow to -1, and nothing is placed.
		/// </summary>
		private void ResetDraw()
		{
			SuspendLayout();
			for(int i=0; i<Controls.Count;i++)
				Controls[i].Hide();
			if(CurrRow >= Controls.Count)
				CurrRow = Controls.Count -1;
			if(CurrentRowPosition == CurrRowPosition.Top)
				RowtoTop(CurrRow);
			else 
				if(CurrentRowPosition == CurrRowPosition.Bottom)
				RowtoBottom(CurrRow);
			ResumeLayout();
			if(UIChangedEvent!=null)
				UIChangedEvent();
		}
		#endregion

		#region Private Properties
		private int TopSlack
		{
			get {return myTopSlack;}
		}

		private int BottomSlack
		{
			get {return myBottomSlack;}
		}
    
		public ArrayList SelectedRows
		{
			get {return mSelectedRows;}
			set {mSelectedRows = value;}
		}

		public int CurrentRow
		{
			get {return CurrRow;}
		}
		#endregion 
		#region Generated
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			this.Name = "VivantList";
			this.Size = new System.Drawing.Size(248, 150);
		}
		#endregion    

		public bool SelectActiveRow
		{
			get {return mySelectActiveRow;}
			set {mySelectActiveRow = value;}
		}

		#region WindowEvents
		private void VivantList_Resize(object sender, EventArgs e)
		{
			// Lays the rows out again with the same anchor so they stretch to the new width. This
			// is skipped when CurrRow is out of range, for example when there are no rows.
			if(CurrRow >= 0 && CurrRow < Controls.Count)
			{
				if(CurrentRowPosition == CurrRowPosition.Top)
				{
					RowtoTop(CurrRow);
				}
				else
				{
					RowtoBottom(CurrRow);
				}
				if(SelectActiveRow)
				{
					ClearSelect();
					SelectRow(CurrRow);
				}
			}
		}
		#endregion
	}
}
