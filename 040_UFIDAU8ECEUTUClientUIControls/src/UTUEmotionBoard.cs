/*
 * Wraps the library's face emotion board as a designer component that can register itself with a
 * container and owns a component container it disposes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
	public class UTUEmotionBoard : ESBasic.Widget.FaceEmotionBoard
	{
		private IContainer components;

		public UTUEmotionBoard()
		{
			InitializeComponent();
		}
		public UTUEmotionBoard(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
