/*
 * Carries one IScenario from a requester to the scenario manager; it is set only by the
 * constructor and exposed read-only.
 */
using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Scenario.Common.ScenarioConfig;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 场景使用者向场景管理者请求场景时使用的参数类型。
    /// </summary>
    public class ScenarioRequestEventArgs
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="scenario">界面场景</param>
        public ScenarioRequestEventArgs(IScenario scenario)
        {
            // The scenario is stored as given, with no null check.
            m_Scenario = scenario;
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 取得界面场景对象。
        /// </summary>
        public IScenario Scenario
        {
            get
            {
                return m_Scenario;
            }
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// 依附的界面场景。
        /// </summary>
        private IScenario m_Scenario;
        #endregion
    }
}
