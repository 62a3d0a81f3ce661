namespace ServiceDesktop.Plugins.U8QA
{
    /// <summary>
    /// Request types of ysUtility.SendRequest by name: the DrasaNix.Utility type numbers that the
    /// layering list (FormQAListLayering) sends for the same calls.
    /// </summary>
    static class ysRequest
    {
        /// <summary>问题列表 (GetQuestionList)</summary>
        public const int ysRequestSubmit = 6;

        /// <summary>问题处理流程 (GetQuestionCirculation)</summary>
        public const int ysRequestQuestionDealed = 5;

        /// <summary>问题详情 (GetQuestionDetail)</summary>
        public const int ysRequestQuestionLePao = 4;

        /// <summary>关闭问题 (CloaseQuestion)</summary>
        public const int ysRequestClose = 7;

        /// <summary>退回问题 (ReturnQuestion)</summary>
        public const int ysRequestReject = 9;

        /// <summary>补充问题 (ReplenishQuestion)</summary>
        public const int ysRequestSubmitSuppliment = 11;

        /// <summary>满意度评价 (SubmitSatisfaction)</summary>
        public const int ysRequestQuestionSatisfaction = 12;
    }
}
