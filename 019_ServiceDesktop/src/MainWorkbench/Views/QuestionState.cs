namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// 提交问题的状态（SPQUtils/QA_drasaNix 按它选问题状态码与数量标志）
    /// </summary>
    public enum QuestionState
    {
        UnHandled,
        Handled
    }
}
