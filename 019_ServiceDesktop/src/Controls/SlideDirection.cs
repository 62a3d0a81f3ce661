namespace ServiceDesktop.Controls
{
    /// <summary>
    /// 翻动方向：Left 从首页翻到“更多”，Right 翻回首页
    /// </summary>
    public enum SlideDirection
    {
        Left,
        Right
    }
}
