using System;

namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// The row that OutLookBar.AddRow takes: an OutLookRow whose action can be run from code, as a
	/// click on its icon or label would run it.
	/// </summary>
	public class OutLookWrapper : OutLookRow
	{
		public void PerformClick()
		{
			label1_Click(this, EventArgs.Empty);
		}
	}
}
