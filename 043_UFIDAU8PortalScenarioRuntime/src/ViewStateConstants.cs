namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 用来定义视图状态保存时，其常量字符串。
    /// </summary>
    public class ViewStateConstants
    {
        //视图集启始符
        public const string VIEWS_START = "<Views>";

        //视图集结束符
        public const string VIEWS_END = "</Views>";

        //视图启始符
        public const string VIEW_START = "<View";

        //视图结束符
        public const string VIEW_END = "/>";

        #region 视图属性
        //视图id属性
        public const string VIEW_ID = "id";

        //视图可视性
        public const string VIEW_VISIBLE = "visible";

        #endregion

        //等于符等号，两端带一个空格
        public const string EQUATION = " = ";

        //空格
        public const string WHITESPACE = " ";

        //双引号，用于表示属性
        public const string DOUBLE_QUOTATION_MARK = "\"";
    }
}
