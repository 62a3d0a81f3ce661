/*
 * Builds runtime IScenario objects for the portal from ScenarioEntity data that ScenarioHelper
 * loads by menu ID, scenario ID, user or view ID, and keeps shared static state: the main frame
 * advisor, the active scenario, the cached user ID and a cached desktop. Most builders follow one
 * path: fetch an entity, pass it to ScenarioManager.Instance.CreateScenario, then run
 * InitViewsThemselves so each ViewPart gets the advisor, main frame and scenario before
 * Initialize. PortalAdvisor must be set before any builder runs, because UserID and the view setup
 * both read it. The single-view, message-center and desktop builders skip the view initialisation
 * step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Framework.Utils;
using UFIDA.U8.Portal.Scenario.Common.Entities;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 
    /// 场景工具。
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class ScenarioMiner 
    {
       
        //清空场景之间的参数值
        public static void ResetStaticValue()
        {
            // Clears only the cached desktop, so the next GetDefaultDesktop call builds it again;
            // the cached user ID, advisor and active scenario keep their values.
            desktop = null;
        }

        /// <summary>
        /// 当前的场景用户ID
        /// </summary>
        private static string userId;

        /// <summary>
        /// 
        /// 无界面场景ID 
        /// </summary>
        public const string EmptyScenarioID = "EF9D8A45-D5A3-4f18-A1F5-6464C9767C10";

        /// <summary>
        /// 
        /// 单视图场景ID 
        /// </summary>
        public const string SingleViewScenarioID = "941190B5-74D4-4387-9F35-6F371A634247";

        /// <summary>
        /// 当前的Login对象
        /// </summary>
        private static ILogin Login
        {
            get
            {
                // Read through PortalAdvisor on every access rather than cached, so it always
                // follows whichever advisor is currently set.
                return PortalAdvisor.Login;
            }
        }

        /// <summary>
        /// 当前的用户ID。
        /// </summary>
        public static string UserID
        {
            get
            {
                // The login user's ID is fetched on first access and cached; a null or empty value
                // is fetched again next time, but once non-empty it is kept even across
                // ResetStaticValue.
                if (String.IsNullOrEmpty(userId))
                {
                    userId = PortalAdvisor.Login.LoginUserData.UserId;
                }
                return userId;
            }
        }

        /// <summary>
        /// 
        /// 获取或设置主框架+顾问
        /// </summary>
        public static IMainFrameAdvisor PortalAdvisor
        {
            get
            {
                return portalAdvisor;
            }
            set
            {
                portalAdvisor = value;
                // Mirrors the advisor into the common Util class so code there and this class
                // share the same main frame advisor.
                UFIDA.U8.Portal.Scenario.Common.Utils.Util.PortalAdvisor = value;

            }
        }

        /// <summary>
        ///不想让Runtime依赖于Designtime，故暂放到这里测试方便
        /// </summary>
        private static IMainFrameAdvisor portalAdvisor = null;

        /// <summary>
        /// 
        /// 全局活动场景
        /// </summary>
        public static IScenario ActiveScenario
        {
            get
            {
                return activeScenario;
            }
            set
            {
                activeScenario = value;
            }
        }

        /// <summary>
        /// ScenarioPrivate's single-scenario actions (save as, save or delete private layout) act
        /// on this scenario and do nothing while it is null.
        /// </summary>
        private static IScenario activeScenario = null;

        /// <summary>
        /// 根据场景UUID，获取IScenario对象。
        /// </summary>
        /// <param name="functionID">菜单ID</param>
        /// <returns>场景对象</returns>
        /// <remarks>
        /// 功能说明：
        /// 1. 先根据菜单ID获取场景的id
        ///    1.1 先获取当前用户的
        ///    1.2 再获取默认的
        /// 2. 根据视图ID从本地获取视图的持久化对象
        ///    2.1 根据视图的状态，确认视图本身的可视化。
        /// </remarks>
        public static IScenario GetScenario(string functionID)
        {
            PerformanceTimer.TimeStart();
            // The helper resolves the menu against the current user's ID, so UserID, and with it
            // PortalAdvisor, must already be available.
            ScenarioEntity entity =  ScenarioHelper.GetScenarioByFunctionID(functionID, UserID);
            IScenario result = null;

            PerformanceTimer.TimeEnd("ScnarioMiner 获取菜单关联的场景");
            // A null entity means no scenario is tied to the menu and null is returned; the timer
            // has already stopped, so it measures only the lookup.
            if (entity != null)
            {
                result = ScenarioManager.Instance.CreateScenario(entity, String.Empty) as IScenario;
                // Views are initialised only after the scenario exists, because each ViewPart is
                // linked to it.
                InitViewsThemselves(entity.Views, result);
             }
            return result;
        }

        /// <summary>
        /// 直接从数据库运行面中获取场景对象.
        /// </summary>
        /// <param name="scenarioId"></param>
        internal static IScenario GetScenarioRuntime(string scenarioId)
        {
            PerformanceTimer.TimeStart();
            IScenario result = null;
            UFIDA.U8.Portal.Scenario.Common.Entities.ScenarioEntity entity = null;
            // Reads the runtime copy for the current user; unlike GetScenario, the timer here
            // covers both loading and creation, and its message carries the scenario name or an
            // empty string.
            entity = UFIDA.U8.Portal.Scenario.Common.Helpers.ScenarioHelper.GetScenarioRuntime(scenarioId, UserID);
            if (entity != null)
            {
                result = ScenarioManager.Instance.CreateScenario(entity, string.Empty) as UFIDA.U8.Portal.Framework.MainFrames.IScenario;
                InitViewsThemselves(entity.Views, result);
            }
            PerformanceTimer.TimeEnd("【GetScenarioByScenarioId 3.0.0: 场景[{0}]】 创建这个场景实体",(result!=null)?result.Name:string.Empty);

            return result;
        }





        /// <summary>
        /// 初始化当前视图集合
        /// </summary>
        /// <param name="viewParts"></param>
        /// <param name="scenario"></param>
        private static void InitViewsThemselves(IList viewParts, IScenario scenario)
        {
            // foreach casts each element of the untyped list to ViewPart, so any other element
            // type throws InvalidCastException.
            foreach (ViewPart vp in viewParts)
            {
                (vp.Site as Site).Advisor = PortalAdvisor;
                (vp.Site as Site).MainFrame = PortalAdvisor.MainFrame;

                // The site's advisor and main frame and the owning scenario are all set before
                // Initialize, so the view can reach them while it initialises.
                vp.Scenario = scenario;
                vp.Initialize();
            }
        }
      

        /// <summary>
        /// 获取缺省的业务场景对象。
        /// </summary>
        public static IScenario DefaultBizScenario
        {
            get
            {
                // No caching: each read queries the helper and builds a new scenario object with
                // freshly initialised views.
                return DigDefaultBizScenarioObject();
            }
        }

        /// <summary>
        /// 提取默认场景对象
        /// </summary>
        /// <returns></returns>
        private static IScenario DigDefaultBizScenarioObject()
        {
            PerformanceTimer.TimeStart();
            ScenarioEntity defaultBizScenarioEntity = ScenarioHelper.BuildDefaultBizScenarioEntityByUserID(UserID);
            PerformanceTimer.TimeEnd("【DigDefaultBizScenarioObject 2.0.0: 场景[{0}]】 创建缺省业务场景实体",(defaultBizScenarioEntity!=null)? defaultBizScenarioEntity.Name:string.Empty);
            // A user with no default business scenario gets null, and nothing is created.
            if (defaultBizScenarioEntity == null)
            {
                return null;
            }
            IScenario scenario = ScenarioManager.Instance.CreateScenario(defaultBizScenarioEntity,String.Empty) as IScenario;
            InitViewsThemselves(defaultBizScenarioEntity.Views, scenario);
            return scenario;
        }

        /// <summary>
        /// 获取用于显示单视图的场景。
        /// </summary>
        /// <param name="viewId"></param>
        /// <returns></returns>
        public static IScenario GetSingleViewScenario(string viewId)
        {
            IScenario theScenario = null;

            //构建单视图场景实体。
            //无菜单场景实体
            ScenarioEntity entity = ScenarioHelper.BuildSingleViewScenarioEntity();
            // The entity starts without the view; the view part for viewId is appended to its
            // Views before creation and viewId is passed to CreateScenario, but
            // InitViewsThemselves is not called in this method.
            if (entity != null)
            {
                //根据视图id，创建视图部件实体
                ViewPart viewPart = ScenarioHelper.CreateViewPartByViewID(viewId);
                if (viewPart != null)
                {
                    entity.Views.Add(viewPart);
                    theScenario = ScenarioManager.Instance.CreateScenario(entity, viewId)as IScenario;
                }
            }

            // Null when either the entity or the view part for viewId cannot be built.
            return theScenario;
        }

        /// <summary>
        /// 按照视图id创建场景
        /// </summary>
        /// <param name="viewId">视图ID</param>
        /// <returns>消息中心场景</returns>
        public static IScenario GetMessageCenterScenario(string viewId)
        {
            IScenario theScenario = null;
            //构造消息中心场景实体
            ScenarioEntity entity =  ScenarioHelper.BuildMessageCenterScenarioEntity(UserID);
           
            if (entity != null)
            {
                // Forces the entity to a dynamic scenario owned by the current user, whatever the
                // helper returned.
                entity.Type = ScenarioType.DynamicScenario;
                entity.UserId = UserID;
                ViewPart viewPart =  ScenarioHelper.CreateViewPartByViewID(viewId);
                if (viewPart != null)
                {
                    // The view part is initialised directly and is not added to entity.Views in
                    // this method; it is registered as the scenario's editor after creation.
                    viewPart.Initialize();
                    theScenario = ScenarioManager.Instance.CreateScenario(entity, viewId) as IScenario;

                    //如果不存在布局，自动生成异常视图, 故此处，消息中心的视图，就要设置为编辑状态
                    theScenario.RegisterEditor(viewPart as IEditorPart);
                }
            }

            return theScenario;
        }


            /// <summary>
        /// 通过场景ID来获取场景实体。
        /// </summary>
        /// <param name="scenarioId">场景ID</param>
        /// <param name="designTime">是否在设计态下构造场景对象</param>
        /// <returns>场景实体对象</returns>
        public static IScenario GetScenarioByScenarioId(string scenarioId, bool designTime)
        {
            PerformanceTimer.TimeStart();
            IScenario result = null;
            // designTime is only forwarded to the helper query; the rest of the path matches
            // GetScenario.
            ScenarioEntity entity = ScenarioHelper.QueryScenarioByID(scenarioId, designTime);
            if (entity != null)
            {
                result = ScenarioManager.Instance.CreateScenario(entity, String.Empty) as IScenario;
                InitViewsThemselves(entity.Views, result);
             }
            PerformanceTimer.TimeEnd("【GetScenarioByScenarioId 3.0.0: 场景[{0}]】 创建这个场景实体",(result!=null)? result.Name:string.Empty);


            return result;
        }

        /// <summary>
        /// 默认 桌面
        /// </summary>
        /// <returns></returns>
        public static IScenario GetDefaultDesktop()
        {
            // Built once and kept in desktop; if the helper returns no entity the field stays null
            // and the query runs again on the next call, and ResetStaticValue clears the cache.
            if (desktop == null)
            {
                PerformanceTimer.TimeStart();
             
                ScenarioEntity entity = ScenarioHelper.GetDefaultDesktop();
                if (entity != null)
                {
                    //重置桌面的名称
                    entity.Name = SR.GetString("s.myDesktop", "我的桌面");
                    // The desktop's views are not passed through InitViewsThemselves.
                    IScenario result = ScenarioManager.Instance.CreateScenario(entity, String.Empty) as IScenario;
                    desktop = result;
                }
                PerformanceTimer.TimeEnd("构建默认桌面场景结束");
            }
            return desktop;
        }

        //桌面
        private static IScenario desktop = null;

        /// <summary>
        /// 私有场景，可以根据场景的数据进行匹配
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IScenario GetScenario(ScenarioEntity entity)
        {
            if (entity != null)
            {
                // Unlike the other builders, entity.Initialize runs after CreateScenario and
                // before the views are set up.
                IScenario result = ScenarioManager.Instance.CreateScenario(entity, String.Empty) as IScenario;
                entity.Initialize();
                InitViewsThemselves(entity.Views, result);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 没有场景Id 的桌面
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IScenario GetDesktop(ScenarioEntity entity)
        {
            if (entity != null)
            {
                // Creates the scenario only; neither entity.Initialize nor view setup runs, and
                // null input returns null.
                IScenario result = ScenarioManager.Instance.CreateScenario(entity, String.Empty) as IScenario;
                return result;
            }
            return null;
        }
    }
}
