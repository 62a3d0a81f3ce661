namespace UFIDA.SolroVan.TaskManage
{
	/// <summary>
	/// 任务类型: a program of the task library's folder, a method of a .net library there
	/// ("Type|Method"), or an assembly document.
	/// </summary>
	public enum TaskTypes : short
	{
		EXE = 0,
		DotNetDll = 1,
		DOM = 2
	}
}
