/*
 * A CheckedGrid over SubItem rows that adds no members.
 */
using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace UFIDA.SolroVan.UserControls
{
	public class SubGrid : CheckedGrid<SubItem>
	{
		public SubGrid()
		{
		}

	}
}
