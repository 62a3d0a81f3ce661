using System;

namespace ServiceDesktop.Infrastructure.Plugins
{
    /// <summary>
    /// Query arguments for question records. By default it uses the default tab, all statuses and
    /// no date bounds.
    /// </summary>
    public class QAQueryArgs 
	{
		public enum TabItemType
		{
			/// <summary>
			/// 默认查询界面
			/// </summary>
			Default,
			/// <summary>
			/// 提交给我处理的问答记录
			/// </summary>
			SubmitToMe,
			/// <summary>
			/// 我提交的问答记录
			/// </summary>
			Submited
		}
		public enum QuestionStatus
		{
			/// <summary>
			/// 所有记录
			/// </summary>
			All,
			/// <summary>
			/// 未处理的问题
			/// </summary>
			UnHandled,
			/// <summary>
			/// 处理中的问题
			/// </summary>
			Handling,
			/// <summary>
			/// 已处理的问题
			/// </summary>
			Handled
		}
		
		private TabItemType _tabItem = TabItemType.Default;
		public TabItemType TabItem
		{
			get { return _tabItem; }
			set { _tabItem = value; }
		}

		private QuestionStatus _status = QuestionStatus.All;
		public QuestionStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

		private DateTime? _dateFrom = null;
		/// <summary>
		/// 数据过滤起始时间
		/// </summary>
		public DateTime? DateFrom
		{
			get { return _dateFrom; }
			set { _dateFrom = value; }
		}

		private DateTime? _dateTo = null;
		/// <summary>
		/// 数据过滤截止时间
		/// </summary>
		public DateTime? DateTo
		{
			get { return _dateTo; }
			set { _dateTo = value; }
		}

		public QAQueryArgs()
		{
		}
    }
    /// <summary>
    /// Numbering starts at 1 and each later member counts up by one, so 功能入口 = 1, iSD首页 = 2 and
    /// 门户浮窗 = 3. Inserting or reordering members shifts every value after it.
    /// </summary>
    public enum QAFrom
    {
        功能入口 = 1,
        iSD首页,
        门户浮窗,
        门户入口2,
        /// <summary>
        /// iCC进入，客服不在线，并没有找到相应问题的答案
        /// </summary>
        iCC进入_客服不在线_并没有找到相应问题的答案,
        /// <summary>
        /// iCC进入，客服在线，客户主动点击进入提交问题
        /// </summary>
        iCC进入_客服在线_客户主动点击进入提交问题,
        在线交谈选业务类型时转留言提问,
        在线交谈排队等待时转留言提问,
        在线客服iCC主窗口右上角点留言提问,
    }
}
