namespace UFIDA.SolroVan.DemoOutLookBar
{
	/// <summary>
	/// How an OutLookRow lays out its icon and label.
	/// </summary>
	public enum ViewMode
	{
		List,
		Large_Icons
	}

	/// <summary>
	/// The action of a row, run when its icon or label is clicked.
	/// </summary>
	public delegate void ButtonClicked();

	/// <summary>
	/// Raised by VivantList after rows are added, removed, selected or scrolled.
	/// </summary>
	public delegate void UIChanged();
}
