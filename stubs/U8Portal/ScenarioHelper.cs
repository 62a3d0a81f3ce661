// Stand-in for the U8 portal's sibling assembly UFIDA.U8.Portal.Scenario.Common (namespace .Helpers):
// the scenario store that the portal keeps in its database, kept here in memory. Scenarios are stored
// as public records (Create*, Edit*, Save*Scenario) and as a user's private copies under a menu id
// (SaveAs*, SaveLayout), which GetScenarioRuntime prefers for that user; every read hands out a fresh
// copy with new view parts. Views come from the factories registered by view id (RegisterView), which
// stand for the portal's view catalogue. Written from the callers in 043; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Viewers.FlowLayout;

namespace UFIDA.U8.Portal.Scenario.Common.Helpers
{
    public static class ScenarioHelper
    {
        private const string SingleViewScenarioID = "941190B5-74D4-4387-9F35-6F371A634247";
        private const string MessageCenterScenarioID = "MessageCenter";

        private class PrivateScenario
        {
            public string UserId;
            public string MenuId;
            public ScenarioEntity Entity;
        }

        private static readonly Dictionary<string, Func<ViewPart>> _views = new Dictionary<string, Func<ViewPart>>();
        private static readonly List<ScenarioEntity> _scenarios = new List<ScenarioEntity>();
        private static readonly List<PrivateScenario> _privates = new List<PrivateScenario>();

        /// <summary>Menu, parent menus and message type ("menu_super_parent_type") to the ids of the views that such a message shows.</summary>
        public static Hashtable MessageRelatedViews { get; } = new Hashtable();

        /// <summary>Makes a view id known: the factory builds a new view part of it.</summary>
        public static void RegisterView(string viewId, Func<ViewPart> create)
        {
            _views[viewId] = create;
        }

        public static ViewPart CreateViewPartByViewID(string viewId)
        {
            Func<ViewPart> create;
            if (viewId == null || !_views.TryGetValue(viewId, out create))
                return null;
            ViewPart view = create();
            view.Id = viewId;
            if (view.InstanceID == null)
                view.InstanceID = viewId;
            return view;
        }

        public static ScenarioEntity BuildSingleViewScenarioEntity()
        {
            return new ScenarioEntity(SingleViewScenarioID, string.Empty) { Type = ScenarioType.DynamicScenario };
        }

        public static ScenarioEntity BuildMessageCenterScenarioEntity(string userId)
        {
            return new ScenarioEntity(MessageCenterScenarioID, "消息中心") { UserId = userId };
        }

        public static ScenarioEntity GetDefaultDesktop()
        {
            ScenarioEntity desktop = _scenarios.FirstOrDefault(s => s.Type == ScenarioType.GoHomeScenario);
            return desktop == null ? null : Copy(desktop);
        }

        public static ScenarioEntity BuildDefaultBizScenarioEntityByUserID(string userId)
        {
            ScenarioEntity workbench = _scenarios.FirstOrDefault(s => s.Type == ScenarioType.Workbench);
            return workbench == null ? null : GetScenarioRuntime(workbench.ID, userId);
        }

        public static ScenarioEntity GetScenarioByFunctionID(string functionID, string userId)
        {
            PrivateScenario p = _privates.FirstOrDefault(x => x.MenuId == functionID && x.UserId == userId);
            return p == null ? null : Copy(p.Entity);
        }

        /// <summary>The user's private copy saved without a menu id, else the public scenario.</summary>
        public static ScenarioEntity GetScenarioRuntime(string scenarioId, string userId)
        {
            PrivateScenario p = _privates.FirstOrDefault(x => x.Entity.ID == scenarioId && x.UserId == userId && x.MenuId == string.Empty);
            return p != null ? Copy(p.Entity) : QueryScenarioByID(scenarioId, false);
        }

        public static ScenarioEntity QueryScenarioByID(string scenarioId, bool designTime)
        {
            ScenarioEntity entity = Find(scenarioId);
            return entity == null ? null : Copy(entity);
        }

        public static bool CreateEditoScenario(ScenarioEntity entity)
        {
            return Create(entity);
        }

        public static bool CreateHomeScenario(ScenarioEntity entity)
        {
            return Create(entity);
        }

        public static bool EditEditorScenario(ScenarioEntity entity)
        {
            return Replace(entity);
        }

        public static bool EditHomeScenario(ScenarioEntity entity)
        {
            return Replace(entity);
        }

        public static bool SaveEditorScenario(IScenario scenario, ScenarioEntity entity)
        {
            return Replace(entity);
        }

        public static bool SaveHomeScenario(ScenarioEntity entity, string config, string viewInstanceID, string viewState)
        {
            entity.Layout = config;
            entity.ViewState = viewState;
            return Replace(entity);
        }

        public static bool SaveAsEditorScenario(ScenarioEntity entity, string userId, string menuId)
        {
            return SavePrivate(entity, userId, menuId, userId);
        }

        public static bool SaveAsHomeScenario(ScenarioEntity entity, string userId, string menuId)
        {
            return SavePrivate(entity, userId, menuId, userId);
        }

        /// <summary>The user's private layout of a scenario, under the menu it was opened from.</summary>
        public static bool SaveLayout(ScenarioEntity entity, string userId, string menuId)
        {
            return SavePrivate(entity, userId, menuId, entity.UserId);
        }

        /// <summary>Deletes the user's private copy of a scenario under a menu; empty ids delete all of the user's.</summary>
        public static bool DeletePrivateScenario(string scenarioId, string userId, string menuId)
        {
            bool all = string.IsNullOrEmpty(scenarioId) && string.IsNullOrEmpty(menuId);
            return _privates.RemoveAll(p => p.UserId == userId && (all || (p.Entity.ID == scenarioId && p.MenuId == (menuId ?? string.Empty)))) > 0;
        }

        public static bool DeleteScenario(ScenarioEntity entity)
        {
            _privates.RemoveAll(p => p.Entity.ID == entity.ID);
            return _scenarios.RemoveAll(s => s.ID == entity.ID) > 0;
        }

        public static bool RestoreDefault(string scenarioId, string userId)
        {
            return _privates.RemoveAll(p => p.Entity.ID == scenarioId && p.UserId == userId) > 0;
        }

        public static bool RestoreDefaultHomeScenario(string scenarioId, string userId, string viewInstanceID)
        {
            return RestoreDefault(scenarioId, userId);
        }

        public static ViewPart GetViewPartByID(int viewIdHashCode, string scenarioId)
        {
            ScenarioEntity entity = Find(scenarioId);
            return entity == null ? null : Match(entity.Views, viewIdHashCode);
        }

        public static ViewPart GetFlowLayoutViewPartByID(int viewIdHashCode, string scenarioId)
        {
            ScenarioEntity entity = Find(scenarioId);
            return entity == null ? null : Match(FlowChildren(entity), viewIdHashCode);
        }

        public static Hashtable GetViewPartsByScenarioIDOnlyPeek(string scenarioId)
        {
            ScenarioEntity entity = Find(scenarioId);
            return entity == null ? null : ByInstance(entity.Views);
        }

        public static Hashtable GetFlowLayoutViewPartsByScenarioID(string scenarioId)
        {
            ScenarioEntity entity = Find(scenarioId);
            return entity == null ? null : ByInstance(FlowChildren(entity));
        }

        private static ScenarioEntity Find(string scenarioId)
        {
            return _scenarios.FirstOrDefault(s => s.ID == scenarioId);
        }

        private static bool Create(ScenarioEntity entity)
        {
            if (Find(entity.ID) != null)
                return false;
            _scenarios.Add(Copy(entity));
            return true;
        }

        private static bool Replace(ScenarioEntity entity)
        {
            int index = _scenarios.FindIndex(s => s.ID == entity.ID);
            if (index < 0)
                return false;
            _scenarios[index] = Copy(entity);
            return true;
        }

        private static bool SavePrivate(ScenarioEntity entity, string userId, string menuId, string owner)
        {
            menuId = menuId ?? string.Empty;
            _privates.RemoveAll(p => p.Entity.ID == entity.ID && p.UserId == userId && p.MenuId == menuId);
            ScenarioEntity copy = Copy(entity);
            copy.UserId = owner;
            _privates.Add(new PrivateScenario { UserId = userId, MenuId = menuId, Entity = copy });
            return true;
        }

        private static IList FlowChildren(ScenarioEntity entity)
        {
            return entity.Views.OfType<FlowLayoutView>().SelectMany(v => v.Views.Cast<ViewPart>()).ToList();
        }

        private static ViewPart Match(IList views, int hashCode)
        {
            ViewPart view = views.Cast<ViewPart>().FirstOrDefault(v => v.Id.GetHashCode() == hashCode || v.InstanceID.GetHashCode() == hashCode);
            return view == null ? null : CopyView(view);
        }

        private static Hashtable ByInstance(IList views)
        {
            var table = new Hashtable();
            foreach (ViewPart view in views)
            {
                ViewPart copy = CopyView(view);
                if (copy != null)
                    table[copy.InstanceID] = copy;
            }
            return table;
        }

        private static ScenarioEntity Copy(ScenarioEntity entity)
        {
            ScenarioEntity copy = entity is FlowLayoutScenarioEntity ? new FlowLayoutScenarioEntity(entity.ID, entity.Name) : new ScenarioEntity(entity.ID, entity.Name);
            copy.UserId = entity.UserId;
            copy.Type = entity.Type;
            copy.Layout = entity.Layout;
            copy.ViewState = entity.ViewState;
            copy.DispalyBizNav = entity.DispalyBizNav;
            copy.IndentBizNav = entity.IndentBizNav;
            copy.Views = CopyViews(entity.Views);
            return copy;
        }

        private static IList CopyViews(IList views)
        {
            var list = new ArrayList();
            foreach (ViewPart view in views)
            {
                ViewPart copy = CopyView(view);
                if (copy != null)
                    list.Add(copy);
            }
            return list;
        }

        private static ViewPart CopyView(ViewPart view)
        {
            var flow = view as FlowLayoutView;
            ViewPart copy = flow != null ? new FlowLayoutView { Id = view.Id } : CreateViewPartByViewID(view.Id);
            if (copy == null)
                return null;
            copy.Text = view.Text ?? copy.Text;
            copy.InstanceID = view.InstanceID;
            copy.Visible = view.Visible;
            copy.Tag = view.Tag;
            copy.Icon = view.Icon;
            foreach (object type in view.SubscribingList)
                if (!copy.SubscribingList.Contains(type))
                    copy.SubscribingList.Add(type);
            if (flow != null)
                ((FlowLayoutView)copy).Views = CopyViews(flow.Views);
            return copy;
        }
    }
}
