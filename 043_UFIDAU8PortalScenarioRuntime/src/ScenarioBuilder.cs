using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Entities;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 根据场景实体创建场景对象：单视图场景、流式布局的首页场景（FlowLayoutScenarioEntity），其余为停靠布局的编辑场景。
    /// </summary>
    public class ScenarioBuilder
    {
        private static readonly ScenarioBuilder instance = new ScenarioBuilder();

        public static ScenarioBuilder Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 只创建场景对象，不带容器（用于新建、编辑等动作）
        /// </summary>
        public IScenario CreateScenario(ScenarioEntity scenarioEntity)
        {
            // The ID check runs first, so the single-view ID wins even over a
            // FlowLayoutScenarioEntity; keep this order in both methods.
            if (scenarioEntity.ID == ScenarioMiner.SingleViewScenarioID)
                return new SingleViewScenario(scenarioEntity);
            if (scenarioEntity is FlowLayoutScenarioEntity)
                return new HomeScenario((FlowLayoutScenarioEntity)scenarioEntity);
            return new EditorScenario(scenarioEntity);
        }

        /// <summary>
        /// 创建场景对象及其显示用的容器
        /// </summary>
        public IScenario CreateScenarioWithContainer(ScenarioEntity scenarioEntity)
        {
            // Each container gets its entity's ID; the checks match CreateScenario, so both
            // methods pick the same scenario type.
            if (scenarioEntity.ID == ScenarioMiner.SingleViewScenarioID)
                return new SingleViewScenario(scenarioEntity, new SingleViewScenarioContainer(scenarioEntity.ID));
            if (scenarioEntity is FlowLayoutScenarioEntity)
                return new HomeScenario((FlowLayoutScenarioEntity)scenarioEntity, new HomeScenarioContainer(scenarioEntity.ID));
            return new EditorScenario(scenarioEntity, new EditorScenarioContainer(scenarioEntity.ID));
        }
    }
}
