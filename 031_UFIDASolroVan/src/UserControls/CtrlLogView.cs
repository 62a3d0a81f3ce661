namespace UFIDA.SolroVan.UserControls
{
	public partial class CtrlLogView
	{
	}
}
