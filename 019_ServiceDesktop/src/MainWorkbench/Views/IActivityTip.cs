namespace ServiceDesktop.MainWorkbench.Views
{
    public interface IActivityTip
    {
        /// <summary>
        /// 关闭活动提示
        /// </summary>
        void Hide();

        /// <summary>
        /// 打开活动提示页；页面载入完成后提示才显示
        /// </summary>
        void Show(string url);
    }
}
