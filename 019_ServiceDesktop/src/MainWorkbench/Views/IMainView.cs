namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// The main window's view contract, with a single action: turning to the page of all apps.
    /// </summary>
    public interface IMainView
    {
        /// <summary>
        /// 翻到“更多”（全部自助应用）
        /// </summary>
        void SlideToMore();
    }
}
