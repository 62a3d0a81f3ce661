namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.CaptureImageTool
{
    /// <summary>
    /// 绘图工具条停靠样式
    /// </summary>
    public enum DrawToolsDockStyle
    {
        /// <summary>
        /// 悬浮在外
        /// </summary>
        None = 0,
        /// <summary>
        /// 顶部
        /// </summary>
        Top = 1,
        /// <summary>
        /// 底部上方
        /// </summary>
        BottomUp = 2,
        /// <summary>
        /// 底部
        /// </summary>
        Bottom = 3
    }

    /// <summary>
    /// 绘图类型
    /// </summary>
    public enum DrawStyle
    {
        /// <summary>
        /// 无绘图
        /// </summary>
        None = 0,
        /// <summary>
        /// 绘矩形
        /// </summary>
        Rectangle = 1,
        /// <summary>
        /// 绘椭圆
        /// </summary>
        Ellipse = 2,
        /// <summary>
        /// 绘箭头 
        /// </summary>
        Arrow = 3,
        /// <summary>
        /// 写文字
        /// </summary>
        Text = 4,
        /// <summary>
        /// 画线
        /// </summary>
        Line = 5
    }

    /// <summary>
    /// 顶部圆角样式
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>
        /// 无圆角
        /// </summary>
        None = 0,
        /// <summary>
        /// 左右均向外圆角
        /// </summary>
        All = 1,
        /// <summary>
        /// 左边向外圆角
        /// </summary>
        Left = 2,
        /// <summary>
        /// 右边向外圆角
        /// </summary>
        Right = 3,
        /// <summary>
        /// 顶部圆角
        /// </summary>
        Top = 4,
        /// <summary>
        /// 底部圆角
        /// </summary>
        Bottom = 5
    }
    //拖动手柄
    enum SizeGrip
    {
        /// <summary>
        /// Internal only. None means no handle is hit; the four edges come first, then the corners,
        /// and All comes last at 9.
        /// </summary>
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 3,
        Right = 4,
        TopLeft = 5,
        TopRight = 6,
        BottomLeft = 7,
        BottomRight = 8,
        All = 9
    }

    /// <summary>
    /// Internal, like SizeGrip. DrawLine is 4 and DrawText is 5, the reverse of DrawStyle, where
    /// Text is 4 and Line is 5. Map between the two enums by name, not by casting.
    /// </summary>
    enum OperateType
    {
        None = 0,
        DrawRectangle = 1,
        DrawEllipse = 2,
        DrawArrow = 3,
        DrawLine = 4,
        DrawText = 5,
    }

}
