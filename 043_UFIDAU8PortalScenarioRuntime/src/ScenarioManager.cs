/*
 * Opens, switches, rebuilds and closes scenario pages in the portal's tabbed work area, and relays
 * messages to the scenarios on those pages, through one lazily created shared instance. Most show
 * requests first ask PageShowUtil whether a matching page is already open and, if so, select it.
 * Otherwise they funnel into ShowWorkScenario, which stamps the menu ID, raises
 * BeforeScenarioSwitch, makes the scenario active, adjusts the navigator docking content on the
 * first runtime layout, and wraps the scenario container in an EditorPane on a UFIDATagPage. It
 * then calls the scenario's own ShowScenario and raises AfterScenarioSwitch. The TabbedGroups and
 * the outer DockingManager are fetched from ScenarioMiner.PortalAdvisor on first use and cached,
 * and the TabbedGroups getter also hooks the page events that track the active scenario and
 * release closed pages. The design-time and runtime editor inputs are write-only and must be set
 * before the show calls that pass them on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;


using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Framework.Abstract.Enum;
using UFIDA.U8.Portal.Framework.Actions;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.EventBroker;
using UFIDA.U8.Portal.Messages;
using UFIDA.U8.Portal.Scenario.Common.Base;
using UFIDA.U8.Portal.Common.Core;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.Common;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Common.Util;
using UFIDA.U8.Portal.Framework.Core;
using CD=UFIDA.U8.Portal.CommandDataSources;
using CV=UFIDA.U8.Portal.Common.StyleManager;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
	/// <summary>
	/// Shared manager reached through Instance; every field below belongs to that one object until
	/// ResetInstance drops it.
	/// </summary>
	public class ScenarioManager {
		/// <summary>
		/// Switch handlers receive ScenarioRequestEventArgs built around the scenario being shown
		/// or selected.
		/// </summary>
		public delegate void ScenarioSwitchRequestHandler(ScenarioRequestEventArgs eventArgs);
		/// <summary>
		/// Raised inside ShowWorkScenario before ScenarioMiner.ActiveScenario is changed, so at
		/// that moment the previous scenario is still the active one.
		/// </summary>
		public event ScenarioSwitchRequestHandler BeforeScenarioSwitch;
		/// <summary>
		/// Raised after a scenario has been shown through ShowWorkScenario, and again whenever the
		/// user changes tab page (see tabbed_PageChanged).
		/// </summary>
		public event ScenarioSwitchRequestHandler AfterScenarioSwitch;
		public event ScenarioSwitchRequestHandler LeaveActiveScenario;

        /// <summary>
        /// Unique name of the navigator content in the outer DockingManager, looked up by both
        /// toggle methods and by RenderOuterDockingManager.
        /// </summary>
        public const string Navigator = "Viewers.GlobalNavigator";

        private static ScenarioManager scenarioManager;
		/// <summary>
		/// Created on first access and registered with EventInspector, so the EventPublication
		/// events declared below are broadcast on their topics; after ResetInstance the next access
		/// builds and registers a fresh instance.
		/// </summary>
		public static ScenarioManager Instance {
			get {
				if (scenarioManager == null) {
					scenarioManager = new ScenarioManager();
					//将自己注册成一个广播管理器
					EventInspector.RegisterGlobal(scenarioManager);
				}
				return scenarioManager;
			}
		}
		/// <summary>
		/// One action-bar advisor per ScenarioHolder; the first advisor registered for a key is the
		/// one kept.
		/// </summary>
		private Dictionary<ScenarioHolder, IActionBarAdvisor> m_scenarioMenubarAdvisor =new Dictionary<ScenarioHolder, IActionBarAdvisor>();
        
        private IActionDelegate m_ScenarioMenubarActionDelegate = null;
		/// <summary>
		/// Delegate handed to every per-view checkbox action built for the window menu and for the
		/// tab context menu.
		/// </summary>
		public IActionDelegate ScenarioMenubarActionDelegate {
			get { return m_ScenarioMenubarActionDelegate; }
			set { m_ScenarioMenubarActionDelegate = value; }
		}

		/// <summary>
		/// A duplicate key is ignored rather than replacing the stored advisor, so re-registering
		/// cannot change it.
		/// </summary>
		public void RegisterScenarioMenubarAdvisor(ScenarioHolder key,IActionBarAdvisor value) {
			if (!m_scenarioMenubarAdvisor.ContainsKey(key)) {
				m_scenarioMenubarAdvisor.Add(key,value);
			}
		}

		/// <summary>
		/// Returns null when nothing was registered for the holder, so callers must handle a
		/// missing advisor.
		/// </summary>
		internal IActionBarAdvisor GetActionBarAdvisor(ScenarioHolder key) {
			if (m_scenarioMenubarAdvisor.ContainsKey(key)) {
				return m_scenarioMenubarAdvisor[key];
			}
			return null;
		}

		// 设计时的场景input
		private IEditorInput scenarioInput;
		/// <summary>
		/// Write-only; the stored value is passed as the input of every design-time show
		/// (EditScenario, BuildScenario, UpdateScenario).
		/// </summary>
		public IEditorInput ScenarioInput {
			set { scenarioInput = value; }
		}

		// 运行时的场景input, 个人
		private IEditorInput scenarioInputRuntimePersonal;
		/// <summary>
		/// Write-only; handed out by GetScenarioRuntimeInput when the scenario belongs to the
		/// current user, and always used when opening the message center.
		/// </summary>
		public IEditorInput ScenarioInputRuntimePersonal {
			set { scenarioInputRuntimePersonal = value; }
		}

		// 运行时的场景input, 公共
		private IEditorInput scenarioInputRuntimePublic;
		/// <summary>
		/// Write-only; handed out by GetScenarioRuntimeInput for scenarios whose owner differs from
		/// the current user.
		/// </summary>
		public IEditorInput ScenarioInputRuntimePublic {
			set { scenarioInputRuntimePublic = value; }
		}

		/// <summary>
		/// 导航到最打开还是不打开
		/// </summary>
		public void ToogleNavigatorViewVisible() {
            // Flips the navigator: hides it when visible, shows it otherwise.
            Crownwood.DotNetMagic.Docking.Content navigator = OuterDockMgr.Contents.FindUniqueName(Navigator);
            if (navigator.Visible)
            {
                OuterDockMgr.HideContent(navigator);
            }
            else
            {
                OuterDockMgr.ShowContent(navigator);
            }
		}

        /// <summary>
        /// 导航栏，设置有无
        /// </summary>
        /// <param name="show"></param>
        public void ToogleNavigatorViewVisible(bool show)
        {
            // Acts only when the requested state differs from the current one, so calling it twice
            // with the same flag does nothing the second time.
            Crownwood.DotNetMagic.Docking.Content navigator = OuterDockMgr.Contents.FindUniqueName(Navigator);
            if (show && !navigator.Visible)
            {
                OuterDockMgr.ShowContent(navigator);
            }
            if (!show && navigator.Visible)
            {
                OuterDockMgr.HideContent(navigator);
            }
        }

        private DockingManager outerDockMgr = null;
        /// <summary>
        /// Resolved once from the portal's layout manager and cached until ResetLocalObject clears
        /// it.
        /// </summary>
        public DockingManager OuterDockMgr
        {
            get
            {
                if (outerDockMgr == null)
                {
                    // The layout manager is cast to LayoutManager to reach its DockingManager, so
                    // the portal must supply that concrete type.
                    outerDockMgr = (ScenarioMiner.PortalAdvisor.LayoutManager as LayoutManager).DockingManager;
                }
                return outerDockMgr;
            }
        }

		/// <summary>
		/// 一个页是否已经被开启
		/// </summary>
		/// <param name="scenarioId"></param>
		/// <returns></returns>
		private bool PageHasOpened(string scenarioId, string menuID, bool atDesignTime) {
			// Looks the page up by scenario ID and the design flag; when found it is selected, and
			// at runtime a non-empty menuID is copied onto it so the page reflects the latest menu
			// entry used to reach it.
			UFIDATagPage tabPageExpected = null;
			if (PageShowUtil.hasOpennedThisPageByUserClick(ref tabPageExpected, scenarioId, atDesignTime)
				&& tabPageExpected != null) {
				tabPageExpected.Selected = true;
				if (!atDesignTime && menuID != string.Empty) {
					tabPageExpected.MenuID = menuID;
				}
				return true;
			}
			return false;
		}

		private bool PageHasOpened(IScenario scenario, string menuID) {
			// The lookup key is built from both the menu ID and the scenario ID, so the same
			// scenario reached under another menu ID produces a different key.
			int hashCode = PageShowUtil.getHashCodeInward(menuID, scenario.ID);
			Crownwood.DotNetMagic.Controls.TabPage tabPageExpected = null;
			// Returns true whenever PageShowUtil reports the page as opened, even if no page
			// object came back; selection only happens when a page is returned and not yet
			// selected.
			if (PageShowUtil.hasOpennedThisPageByUserClick(hashCode, ref tabPageExpected, scenario)) {
				if (tabPageExpected != null && !tabPageExpected.Selected) {
					tabPageExpected.Selected = true;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same lookup as the overload above but hands the found page back to the caller, and it
		/// only returns true when a page object was actually returned.
		/// </summary>
		private bool PageHasOpened(IScenario scenario, string menuID, ref TabPage tabPageExpected) {
			int hashCode = PageShowUtil.getHashCodeInward(menuID, scenario.ID);
			if (PageShowUtil.hasOpennedThisPageByUserClick(hashCode, ref tabPageExpected, scenario) && tabPageExpected != null) {
				if (!tabPageExpected.Selected) {
					tabPageExpected.Selected = true;
				}
				return true;
			}
			return false;
		}

        /// <summary>
        /// Opens the scenario only when no runtime page for its ID exists; otherwise the existing
        /// page has already been selected by PageHasOpened.
        /// </summary>
        public void ShowAssociateHomePage(IScenario scenario, IMainFrameAdvisor portalAdvisor, string menuID, Object input)
        {
            if (!PageHasOpened(scenario.ID, menuID, false))
            {
                ShowWorkScenario(scenario, portalAdvisor, menuID, input);
            }
        }

		/// <summary>
		/// Builds a throwaway scenario from the entity just to drive the page lookup, keyed with an
		/// empty menu ID; returns the matching page, or null when the entity yields no scenario or
		/// no page matches.
		/// </summary>
		private TabPage GetTabbedPage(ScenarioEntity scenarioEntity) {
			int hashCode = PageShowUtil.getHashCodeInward(string.Empty, scenarioEntity.ID);
			TabPage tabPageExpected = null;

			// AtDesignTime is set only after the null check on the result of CreateScenario.
			IScenario scenario = CreateScenario(scenarioEntity) as IScenario;
			if (scenario != null) {
				// The lookup is made with the design flag on, so this finds pages opened in the
				// designer.
				scenario.AtDesignTime = true;
				PageShowUtil.hasOpennedThisPageByUserClick(hashCode, ref tabPageExpected, scenario);
				return tabPageExpected;
			}
			return null;
		}

        #region 供资源管理器中选中要执行的处理调用
        //shou 单视图流式.

        public void ShowSingleViewScenario(string viewId, bool allowMore)
        {
            // The null literal binds to the string "extend" overload, because string is more
            // specific than object; both tag and extend end up null either way.
            ShowSingleViewScenario(viewId, allowMore, null);
        }

        public void ShowSingleViewScenario(string viewId, bool allowMore,object tag)
        {
            ShowSingleViewScenario(viewId, allowMore, tag, null);
        }

        /// <summary>
        /// 自定义单视图场景流式布局
        /// </summary>
        /// <param name="viewId">视图ID</param>
        /// <param name="allowMore">是否多开</param>
        /// <param name="extend">在DetailView中用于区分相同ID的视图的格式ID@L1@L2@Lex</param>
        public void ShowSingleViewScenario(string viewId, bool allowMore, string extend)
        {
            ShowSingleViewScenario(viewId, allowMore, null, extend);
        }

        public void ShowSingleViewScenario(string viewId, bool allowMore, object tag, string extend)
        {
            // Every public overload ends here, packing its arguments so they can survive a
            // deferred start.
            ShowSingleViewScenario(new SingleViewPara(viewId, allowMore, tag, extend));
        }

        /// <summary>
        /// 给切换页面加上延时，主要解决在全屏时不能立即显示有管理工作视图的场景的问题。
        /// </summary>
        class SingleViewPara
        {
            public SingleViewPara(string viewId, bool allowMore, object tag, string extend)
            {
                this.ViewID = viewId;
                this.AllowMore = allowMore;
                this.Tag = tag;
                this.Extend = extend;
            }
            public string ViewID { get; private set; }
            public bool AllowMore { get; private set; }
            public object Tag { get; private set; }
            public string Extend { get; private set; }
        }
        /// <summary>
        /// Hands off to StartTimer, which decides between showing now and showing later.
        /// </summary>
        private void ShowSingleViewScenario(SingleViewPara para)
        {
            StartTimer(para);
        }

        /// <summary>
        /// 判断响应之前的状态.
        /// </summary>
        /// <param name="para"></param>
        private void StartTimer(SingleViewPara para)
        {
            // With no active tab page yet, the request is retried once per second instead of being
            // shown right away.
            if (Instance.TabbedGroups.ActiveTabPage == null)
            {
                // Each deferred request gets its own timer; the Tick handler works from the
                // sender, so an earlier timer still completes its own request even though this
                // field now points at the newest one.
                this.timer = new System.Windows.Forms.Timer();
                timer.Tick += new EventHandler(timer_Tick);
                timer.Interval = 1000;
                timer.Start();
                // Setting Tag after Start is still in time: a Windows Forms timer raises Tick
                // through this thread's message loop, which cannot run until this method returns.
                timer.Tag = para;
            }
            else
            {
                if (para != null)
                {
                    ShowSingleViewScenarioInternale(para.ViewID, para.AllowMore, para.Tag, para.Extend);
                }
            }
        }

        /// <summary>
        /// 处理满屏延时运行。
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Keeps ticking until a tab page becomes active; only then is the timer stopped, disposed
        /// and its request shown.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)sender;
            if (Instance.TabbedGroups.ActiveTabPage != null)
            {
                timer.Stop();
                timer.Dispose();
                SingleViewPara para = timer.Tag as SingleViewPara;
                if(para!=null)
                    ShowSingleViewScenarioInternale(para.ViewID, para.AllowMore, para.Tag, para.Extend);
            }
        }

        /// <summary>
        /// An unknown view ID yields no scenario and the request is dropped silently.
        /// </summary>
        private void ShowSingleViewScenarioInternale(string viewId, bool allowMore, object tag, string extend)
        {
            // 必须参数viewId
            IScenario scenario = ScenarioMiner.GetSingleViewScenario(viewId);
            if (scenario != null)
            {
                // The page key is the view ID plus the extend suffix, e.g. "V1" + "@L1" gives
                // "V1@L1"; a null extend leaves just "V1" because string concatenation treats null
                // as empty.
                string menuID = viewId + extend;
                // When multiple copies are not allowed, an already open page is reused: it is
                // selected, its scenario takes the new tag, and no new page is created.
                if (!allowMore)
                {
                    TabPage pageExpected = null;
                    if (PageHasOpened(scenario, menuID, ref pageExpected))
                    {
                        if (pageExpected != null)
                            ((pageExpected as UFIDATagPage)).Scenario.Tag = tag;
                        return;
                    }
                }
                // The tag is stored on the scenario before showing it; a non-null tag later makes
                // tab switches to this page raise PageSwitchedToMessageCenter instead of
                // PageSwitched.
                scenario.Tag = tag;
                ShowWorkScenario(scenario, ScenarioMiner.PortalAdvisor, menuID, null);
            }
        }

        /// <summary>
        /// 关闭单视图场景所在的页
        /// </summary>
        /// <param name="viewId">视图ID</param>
        public void CloseTabPage(string viewId)
        {
            // The lookup uses the bare view ID as the menu ID, without any extend suffix; a found
            // page is selected by the lookup and then closed.
            IScenario scenario = ScenarioMiner.GetSingleViewScenario(viewId);
            if (scenario != null)
            {
                TabPage pageExpected = null;
                if (PageHasOpened(scenario, viewId, ref pageExpected))
                {
                    ClosePage(pageExpected);
                }
            }
        }
        #endregion
        
		/// <summary>
		/// 显示消息中心
		/// </summary>
		public void ShowMessageCenterScenario(string viewid) {
			// Opens the message-center editor with the view ID as both its ID and title argument
			// and the personal runtime input, but only when no page for it is open.
			IScenario scenario = ScenarioMiner.GetMessageCenterScenario(viewid);
			if (scenario != null && !PageHasOpened(scenario, viewid)) {
				scenario.OpenEditor(viewid, scenarioInputRuntimePersonal, viewid, true);
			}
		}
		/// <summary>
		/// 运行时显示场景
		/// </summary>
		/// <param name="scenarioId">场景Id</param>
		public void ShowScenario(IAction action) {
			// The action's ID is used directly as the scenario ID.
			string scenarioId = action.Id;
			ShowScenario(scenarioId);
		}

        /// <summary>
        /// 显示场景，如果处理，则切换到当前场景，如果没有处理过，则重主菜单中找流式场景ID进行切换
        /// </summary>
        /// <param name="scenarioId">场景id</param>
		public void ShowScenario(string scenarioId) {
			// Runtime show by ID: an already open runtime page is only selected; otherwise the
			// input is chosen by scenario ownership.
			IScenario scenario = ScenarioMiner.GetScenarioRuntime(scenarioId);
			if (scenario != null && !PageHasOpened(scenarioId, string.Empty, false)) {
				ShowWorkScenario(scenario, ScenarioMiner.PortalAdvisor, string.Empty, GetScenarioRuntimeInput(scenario));
				// 运行时
			}
		}

		/// <summary>
		/// 设计时显示场景
		/// </summary>
		/// <param name="scenarioId">场景Id</param>
		public void EditScenario(string scenarioId) {
			// The design flag is set before the lookup so the open-page check and the new page
			// both treat the scenario as design-time.
			IScenario scenario = ScenarioMiner.GetScenarioByScenarioId(scenarioId, true);
			if (scenario != null) {
				scenario.AtDesignTime = true;
				if (!PageHasOpened(scenario, string.Empty)) {
					ShowWorkScenario(scenario, ScenarioMiner.PortalAdvisor, string.Empty, scenarioInput);//设计时
				}
			}
		}
		#region 动态重绘重建场景时所用的方法
		/// <summary>
		/// 重新创建宿主
		/// </summary>
		/// <param name="scenarioEntity">重新创建的数据源</param>
		public void BuildScenario(ScenarioEntity scenarioEntity) {
			// 已经绘制过的场景，进行渲染
			IScenario scenario = CreateScenario(scenarioEntity) as IScenario;
			if (scenario == null) {
				return;
			}

			// Asks the freshly built scenario to create itself; Convert.ToBoolean turns a null
			// result into false, so a missing answer counts as failure.
			ScenarioParameter para = new ScenarioParameter();
			para.ActionType = "Create";
			bool createState = Convert.ToBoolean(scenario.DoAction(para));
			if (createState) {
				// On success the stored scenario is fetched again by ID and shown in design mode,
				// rather than the temporary instance used for the Create action.
				IScenario oldScenario = ScenarioMiner.GetScenarioByScenarioId(scenarioEntity.ID, true);
				if (oldScenario != null) {
					oldScenario.AtDesignTime = true;
					ShowWorkScenario(oldScenario, ScenarioMiner.PortalAdvisor, string.Empty, scenarioInput);//设计时
				}
			}
		}

		/// <summary>
		/// 更新场景, 以更新视图单方式
		/// </summary>
		/// <param name="scenarioEntity">更新视图的场景数据源</param>
		/// <param name="modifyView">修改视图布局</param>
		public void UpdateScenario(ScenarioEntity scenarioEntity, bool modifyView) {
			// Same pattern as BuildScenario, but the scenario runs an "Edit" action with the
			// modifyLayout flag in its parameters.
			IScenario scenario = CreateScenario(scenarioEntity) as IScenario;
			if (scenario == null) {
				return;
			}

			ScenarioParameter para = new ScenarioParameter();
			para.ActionType = "Edit";
			para.ParamValues.Add("modifyLayout", modifyView);
			bool editState = Convert.ToBoolean(scenario.DoAction(para));
			if (editState) {
				IScenario oldScenario = ScenarioMiner.GetScenarioByScenarioId(scenarioEntity.ID, true);
				if (oldScenario != null) {
					oldScenario.AtDesignTime = true;
					ShowWorkScenario(oldScenario, ScenarioMiner.PortalAdvisor, string.Empty, scenarioInput);//设计时
				}
			}
		}

        /// <summary>
        /// 关闭页
        /// </summary>
        /// <param name="page">要关闭的页</param>
        public void ClosePage(Crownwood.DotNetMagic.Controls.TabPage page)
        {
            // Removes the page from the active leaf's page collection; a null page is ignored.
            if (page != null)
                TabbedGroups.ActiveLeaf.TabPages.Remove(page);
        }

        /// <summary>
        /// 关闭场景,依场景ID,只存在流式运行情况,
        /// </summary>
        /// <param name="scenarioEntity">场景ID</param>
        public void CloseScenario(ScenarioEntity scenarioEntity)
        {
            // A null entity is ignored, and a page lookup that finds nothing returns null, which
            // ClosePage also ignores.
            if (scenarioEntity != null)
            {
                TabPage tabPage = GetTabbedPage(scenarioEntity);
                this.ClosePage(tabPage);
            }
        }
        #endregion

        //关闭场景,删除实体按钮时，就如同关闭了场景模块，场景模块关闭与否，动作（菜单结点）已经从也没有了
        internal void DeleteScenario(IScenario scenario) {
            // Closes the scenario's own page first, then raises AfterScenarioDeleteHandler with
            // the scenario as both sender and payload.
            if (scenario != null) {
                //关闭tab
                this.ClosePage(scenario.TagPage);
                //外部事件
                if (AfterScenarioDeleteHandler != null) {
                    AfterScenarioDeleteHandler(scenario, new DataEventArgs<object>(scenario));
                }
            }
        }
		/// <summary>
		/// Broadcast on this topic through the EventInspector registration made in Instance.
		/// </summary>
		[EventPublication("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/AfterScenarioDeleteHandler")]
		public event EventHandler<DataEventArgs<object>> AfterScenarioDeleteHandler; //删除场景后

        #region 初始化时调入默认场景桌面
        /// <summary>
        /// 首页显示等待图片片段,当要进行相应重绘时，需要知道相应的应用容器panel控件，方便进行显示等待层控制
        /// 本地控件，不能提取至一个具体的一个窗体，里层的如ScenarioManager无法直接调动这些容器，所以把box放在场景管理类中处理
        /// </summary>
        private PictureBox box = new PictureBox();
        /// <summary>
        /// 显示默认场景（首页）
        /// </summary>
        public void ShowDefaultScenario(IScenario scenario, IMainFrameAdvisor portalAdvisor)
        {
            // 首页显示等待图片片段
            Image image = ImageManager.GetImage("Waiting2.gif");
            // The waiting image is centered in the active leaf's tab control; e.g. an 800x600
            // control and a 32x32 image give Left 384 and Top 284.
            if (image != null)
            {
                box.Width = image.Width;
                box.BackColor = Color.Transparent;
                box.Height = image.Height;
                #region 处理显示等待层在顶端的问题
                box.Left = (TabbedGroups.ActiveLeaf.TabControl.Width - box.Width) / 2;
                box.Top = (TabbedGroups.ActiveLeaf.TabControl.Height - box.Height) / 2;
                box.SizeMode = PictureBoxSizeMode.CenterImage;
                box.Image = image;
                // Keeps the waiting image centered while the tab control is resized during
                // loading.
                TabbedGroups.ActiveLeaf.TabControl.Resize += new EventHandler(TabControl_Resize);
                TabbedGroups.ActiveLeaf.TabControl.Controls.Add(box);
                #endregion
            }
            // The show runs synchronously, so the waiting image is visible only while the desktop
            // scenario builds and is removed right after.
            ShowWorkScenario(scenario, portalAdvisor, string.Empty, GetScenarioRuntimeInput(scenario));
            TabbedGroups.ActiveLeaf.TabControl.Controls.Remove(box);
            // Runs after the desktop page is in place, so listeners to MessageRemind act on a
            // shown first page.
            FirsLoginMessageRemind();
           
        }
       
        /// <summary>
        /// Re-centers with integer division; an odd leftover pixel falls to the right and bottom.
        /// </summary>
        void TabControl_Resize(object sender, EventArgs e)
        {
            box.Left = (TabbedGroups.ActiveLeaf.TabControl.Width - box.Width) / 2;
            box.Top = (TabbedGroups.ActiveLeaf.TabControl.Height - box.Height) / 2;
        }
        /// <summary>
        /// 查看没人处理的单据,登陆后首先显示消息中心提示。在这里发送消息定义。
        /// </summary>
        [EventPublication("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/MessageRemind")]
        public event EventHandler MessageRemind;
        /// <summary>
        /// Raises MessageRemind with a fresh object as sender only when someone has subscribed.
        /// </summary>
        private void FirsLoginMessageRemind()
        {
            if (MessageRemind != null)
            {
                DBG.DbgTrace("Call Message Remind");
                MessageRemind(new object(), EventArgs.Empty);
            }
        }
        #endregion 初始化时调入默认场景桌面

        /// <summary>
        /// 流式运行
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="portalAdvisor"></param>
        /// <param name="menuID"></param>
        /// <param name="input">通过设计和运行的场景id传入，场景编辑场景模块时所用的输入项至workscenario中initialize方法中处理以告知输入数据的不同</param>
        internal void ShowWorkScenario(IScenario scenario, IMainFrameAdvisor portalAdvisor, string menuID, object input) {
            // Shorthand for a user-driven show with no editor part, always creating a new page.
            ShowWorkScenario(scenario, portalAdvisor, menuID, null, input, true);
        }

        /// <summary>
        /// 运行时显示
        /// </summary>
        /// <param name="scenarioId"></param>
        /// <param name="isDesignTime"></param>
        /// <param name="input"></param>
        public void ShowScenario(string scenarioId, bool isDesignTime, object input) {
            // Unlike the single-argument ShowScenario, the caller chooses both the design flag and
            // the input.
            IScenario scenario = ScenarioMiner.GetScenarioRuntime(scenarioId);
            if (scenario != null) {
                scenario.AtDesignTime = isDesignTime;
                if (!PageHasOpened(scenario, string.Empty)) {
                    ShowWorkScenario(scenario, ScenarioMiner.PortalAdvisor, string.Empty, input);
                }
            }
        }

        #region 过滤上下文菜单

        /// <summary>
        /// 过滤上下文菜单
        /// </summary>
        /// <param name="scenario"></param>
        /// <returns></returns>
        internal bool FilterContextMenu(IScenario scenario) {
            // Returns false only when the scenario's MenuID is exactly "AT14"; every other
            // scenario passes.
            if (scenario.MenuID == "AT14") {
                return false;
            }
            return true;
        }
        #endregion

    

        /// <summary>
        /// 重写流式运行方法，主要为历史遗留，查实PageCloseRequest,PageClosed事件中已经并未响应,但会因此改变原来代码的执行，故先不改动此处。
        /// scenario.ShowScenario中内部结构改变（dispose掉)
        /// 将原来的panel改成PageTabControl，将每个场景放在PageTabControl的页面上.然后把该PageTabControl放在IContainer的控件中。
        /// </summary>
        /// <param name="scenario">场景类，里面的parts存放着签出场景里面的视图对象</param>
        /// <param name="portalAdvisor"></param>
        /// <param name="menuId">场景或视图Id</param>
        /// <param name="editorPart">双击或右击列出的对象，对在本工程中如参照之时业务对象的editorpart</param>
        /// <param name="input">场景设计时，编辑场景模块时传如的提供代入项指向不同的文件夹，使得在最上层使打开/保存对话框起作用在不同的文件夹中</param>
        /// <param name="fromUserClick">标记是否响应用户click,以提供措施以改变buildin tabpage.id的hashcode对象值</param>
		internal void ShowWorkScenario(IScenario scenario, IMainFrameAdvisor portalAdvisor, string menuID, IEditorPart editorPart, object input, bool fromUserClick) {
            // Passes a null page, which makes AttachScenarioContainer create a fresh tab page.
            ShowWorkScenario(scenario, portalAdvisor, menuID,editorPart,input,fromUserClick,null);

        }

        /// <summary>
        /// 流式运行，可指定显示场景的页
        /// </summary>
        internal void ShowWorkScenario(IScenario scenario, IMainFrameAdvisor portalAdvisor, string menuID, IEditorPart editorPart, object input, bool fromUserClick, UFIDATagPage page)
        {
            // A null scenario is ignored before any event fires.
            if (scenario == null)
            {
                return;
            }
            // The menu ID is stamped before the switch event so handlers and the page both see it.
            scenario.MenuID = menuID;
            FireBeforeScenarioSwitch(scenario);
            ScenarioMiner.ActiveScenario = scenario;
            // Runs before the container is attached, while FirstLayout is still true for a first
            // show.
            RenderOuterDockingManager(scenario);
            AttachScenarioContainer(scenario, portalAdvisor, menuID, editorPart, input, fromUserClick, page);
            scenario.ShowScenario(portalAdvisor, menuID);
            FireAfterScenarioSwitch(scenario);
            // Cleared last, so the navigator adjustment in RenderOuterDockingManager happens only
            // on a scenario's first show.
            scenario.FirstLayout = false;
        }

        /// <summary>
        /// 首次布局时依场景设置显示或隐藏导航栏
        /// </summary>
        private void RenderOuterDockingManager(IScenario scenario)
        {
            // Only a first runtime layout of a WorkScenario adjusts the navigator; design-time
            // shows leave the docking state alone.
            if (scenario.FirstLayout && !scenario.AtDesignTime)
            {
                WorkScenario workScenario = scenario as WorkScenario;
                Crownwood.DotNetMagic.Docking.Content navigator = OuterDockMgr.Contents.FindUniqueName(Navigator);
                if (workScenario != null && OuterDockMgr != null && navigator != null)
                {
                    // Layout is suspended so the hide, dock, show and auto-hide steps are applied
                    // as one relayout.
                    OuterDockMgr.Container.SuspendLayout();
                    if (!workScenario.ScenarioEntity.DispalyBizNav)
                    {
                        OuterDockMgr.HideContent(navigator);
                    }
                    else
                    {
                        // An undocked navigator is first given a hidden left-docked state so that
                        // ShowContent brings it back docked on the left.
                        if (!navigator.IsDocked)
                        {
                            OuterDockMgr.SetHiddenState(navigator, Crownwood.DotNetMagic.Docking.State.DockLeft);
                        }
                        OuterDockMgr.ShowContent(navigator);
                        // When the entity asks for an indented navigator, the shown content is
                        // switched to auto-hide unless it already is.
                        if (workScenario.ScenarioEntity.IndentBizNav && !navigator.IsAutoHidden)
                        {
                            OuterDockMgr.ToggleContentAutoHide(navigator);
                        }
                    }
                    OuterDockMgr.Container.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Rebuilds the per-view checkbox items of the window menu: earlier items marked "DV" are
        /// removed first, then one item per view part of the active scenario is added.
        /// </summary>
        public void ChangeScenarioViewMenubarState(UFIDA.U8.Portal.Framework.Actions.Action fileWindowsAction)
        {
            DeleteScenarioViewMenuTool(fileWindowsAction);
            DBG.DbgTrace("ChangeScenarioViewMenubarState  lang:{0} {1}", System.Threading.Thread.CurrentThread.CurrentCulture.Name, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            UFIDA.U8.Portal.Framework.MainFrames.IScenario View = ScenarioMiner.ActiveScenario;//工作容器空间
      
            if (View != null)
            {
                System.Collections.Hashtable aa = View.GetViewParts();
                if (aa != null)
                {
                    foreach (System.Collections.DictionaryEntry de in aa)
                    {
                        UFIDA.U8.Portal.Framework.MainFrames.ViewPart temp = de.Value as UFIDA.U8.Portal.Framework.MainFrames.ViewPart;
                        string tempStr = temp.InstanceID;
                        UFIDA.U8.Portal.Framework.Actions.Action action = new UFIDA.U8.Portal.Framework.Actions.Action(tempStr, temp.Text, this.ScenarioMenubarActionDelegate);
                        action.Tag = temp;
                        action.Style = UFIDA.U8.Portal.Framework.Universal.MenubarToolItemStyle.CheckBox;
                        UFIDA.U8.Portal.Framework.MainFrames.ScenarioParameter para1 = new UFIDA.U8.Portal.Framework.MainFrames.ScenarioParameter();
                        para1.ActionType = "IsViewVisible";
                        para1.ParamValues.Add("instanceID", temp.InstanceID);
                        // Each item's check state comes from asking the scenario whether the view
                        // instance is currently visible.
                        action.IsChecked = Convert.ToBoolean(View.DoAction(para1));
                        action.Properties.Add("ScenarioID", View.ID);
                        action.Properties.Add("ViewID", temp.Id);
                        // The "DV" property marks the item as generated here, so the next rebuild
                        // can find and remove it.
                        action.Properties.Add("DV", 1);
                        fileWindowsAction.Add(action);
                    }
                }
            }
        }

        private void DeleteScenarioViewMenuTool(UFIDA.U8.Portal.Framework.Actions.Action fileWindowsAction)
        {
            // Walks backwards so removing index i does not shift the items not yet visited.
            int number = fileWindowsAction.Actions.Count;

            for (int i = number - 1; i >= 0; i--)
            {
                IAction iaction = fileWindowsAction.Actions[i] as IAction;
                if (iaction.Properties.ContainsKey("DV"))
                {
                    fileWindowsAction.Remove(i);
                }
            }

        }

        /// <summary>
        /// Clears the cached references of the current instance and drops it; the next Instance
        /// access creates and registers a new one.
        /// </summary>
        public static void ResetInstance()
        {
            if (scenarioManager != null)
            {
                scenarioManager.ResetLocalObject();
            }
            scenarioManager = null;
        }

        private void ResetLocalObject()
        {
            m_ScenarioMenubarActionDelegate = null;
            m_scenarioMenubarAdvisor = null;
            scenarioInput = null;
            scenarioInputRuntimePersonal = null;
            scenarioInputRuntimePublic = null;
            outerDockMgr = null;
            tabbed = null;
        }

        /// <summary>
        /// Convenience overload for callers that do not need the created view control back.
        /// </summary>
        public static ViewPane CreateViewPane(ViewPart viewPart, IScenario scenario)
        {
            Control innerControl = new Control();
            return CreateViewPane(viewPart, scenario, ref innerControl);
        }

        /// <summary>
        /// Builds the pane for one view: initializes the part, wires its site to the portal advisor
        /// and main frame, creates its control, and adds a toolbar when the part has toolbar
        /// actions.
        /// </summary>
        public static ViewPane CreateViewPane(ViewPart viewPart, IScenario scenario, ref Control innerControl)
        {
            UFIDA.U8.Portal.Framework.Internals.ViewPane viewPane = new UFIDA.U8.Portal.Framework.Internals.ViewPane();
            viewPane.BackColor = CV.Default.DesktopBackColor;
            // Any failure while building the view goes on to the caller.
            try
            {
                viewPart.Initialize();
                (viewPart.Site as Site).Advisor = ScenarioMiner.PortalAdvisor;
                (viewPart.Site as Site).MainFrame = ScenarioMiner.PortalAdvisor.MainFrame;
                viewPart.Scenario = scenario;

                // The view inherits the scenario's design flag, which also disables its toolbar
                // below.
                viewPart.AtDesigntime = scenario.AtDesignTime;

                UFIDA.U8.Portal.Framework.Utils.ViewToolbarBuilder barBuilder = new UFIDA.U8.Portal.Framework.Utils.ViewToolbarBuilder(); // 创建ToolBar建造器
                DBG.DbgTrace("开始创建视图：'{0}'", viewPart.Text);
                PerformanceTimer.TimeStart();
                Control viewControl = viewPart.CreatePartControl();
                viewControl.BackColor = CV.Default.DesktopBackColor;
                PerformanceTimer.TimeEnd("创建视图结束'{0}'", viewPart.Text);
                viewControl.Dock = DockStyle.Fill;

                PerformanceTimer.TimeStart();
                // A toolbar is only built when the part has an advisor with at least one action.
                if (viewPart.ToolBarAdvisor != null && viewPart.ToolBarAdvisor.Actions.Count != 0)
                {                    
                    Control viewToolBar = barBuilder.CreateToolBar((IViewPart)viewPart); // 根据视图创建BaseControl对象
                    viewToolBar.Enabled = !scenario.AtDesignTime;// 设计时不可用
                    viewPane.Controls.Add(viewToolBar);
                }
                PerformanceTimer.TimeEnd("【CreateViewContentByViewPart @@. 场景[{0}]】 创建视图[{1}]工具栏", scenario!=null ? scenario.Name : string.Empty, viewPart.Text);
                viewPane.Controls.Add(viewControl);

                // Bringing the fill-docked view to the front makes WinForms lay it out last, so it
                // takes only the space left by the other docked children such as the toolbar.
                viewControl.BringToFront();
                viewPart.MessageExchanger = viewPart.Scenario;
                // The caller's control is replaced only after every step succeeds; on failure it
                // keeps the value passed in.
                innerControl = viewControl;
            }
            catch (Exception)
            {
                throw;
            }

            return viewPane;
        }

        /// <summary>
        /// 目前有用，设计时的情形下，特定菜单Id签出经流式布局，其它签出经层级式布局  --- 抽取矩阵时，节点抽取中的节点．但此对象没有售到
        /// </summary>
        /// <param name="scenarioEntity"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public object CreateScenario(ScenarioEntity scenarioEntity, string menuId)
        {
            // 已经绘制过的场景，直接显示
            IScenario scenario = ScenarioBuilder.Instance.CreateScenarioWithContainer(scenarioEntity);
            scenario.MenuID = menuId;
            return scenario;
        }
        /// <summary>
        /// 签出作业
        /// </summary>
        /// <param name="scenarioEntity"></param>
        /// <returns></returns>
        public object CreateScenario(ScenarioEntity scenarioEntity)
        {
            // 已经绘制过的场景，直接显示
            return ScenarioBuilder.Instance.CreateScenario(scenarioEntity);
        }
        /// <summary>
        /// Raised only when there are subscribers; the arguments wrap the scenario about to be
        /// shown.
        /// </summary>
        private void FireBeforeScenarioSwitch(IScenario scenario) {
            if (BeforeScenarioSwitch != null) {
                BeforeScenarioSwitch(new ScenarioRequestEventArgs(scenario));
            }
        }
        /// <summary>
        /// Raised only when there are subscribers, both after a show and after a tab change.
        /// </summary>
        private void FireAfterScenarioSwitch(IScenario scenario) {
            if (AfterScenarioSwitch != null) {
                AfterScenarioSwitch(new ScenarioRequestEventArgs(scenario));
            }
        }

        /// <summary>
        /// 修改属性管理到容器，并将容器放到Pagemanager中以方便进行其它运行时操作
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="portalAdvisor"></param>
        /// <param name="menuID"></param>
        /// <param name="editorPart"></param>
        /// <param name="input"></param>
        /// <param name="fromUserClick"></param>
        private void AttachScenarioContainer(IScenario scenario, IMainFrameAdvisor portalAdvisor, string menuID, IEditorPart editorPart, object input, bool fromUserClick, UFIDATagPage showInPage)
        {
            // The scenario container is wrapped in a white EditorPane, and that pane becomes the
            // page's control.
            Control control = scenario.ScenarioContainer as Control;
            //新建EditorPane添加进Controls中
            EditorPane pane = new EditorPane();
            pane.BackColor = Color.White;
            pane.Controls.Add(control);

            UFIDATagPage newPage = showInPage;
            // Reference comparison with the default desktop decides whether the page is flagged as
            // the desk page.
            bool isDeskPage = (scenario == ScenarioMiner.GetDefaultDesktop());

            // With no target page a new one is built; otherwise the given page is emptied of its
            // old scenario and rebound to this one.
            if (null == newPage)
            {
                newPage = new UFIDATagPage(scenario.Name, pane, scenario, isDeskPage);
            }
            else
            {
                //设置原来页面不能再拥有场景了，这个场景时是新场景,public UFIDATagPage(string title, Control control, IScenario scenario) 构造场景tabpage的场景建立绑定关系
                ReleseScenario(newPage);
                newPage.Control = pane;
                newPage.Scenario = scenario;
                newPage.Title = scenario.Name;
                newPage.ISDeskPage = isDeskPage;
            }

            newPage.MenuID = menuID;
            newPage.Input = input;
            // 右键及双击产生的editor
            newPage.Part = editorPart;
            newPage.FromUserClick = fromUserClick;
            // An editor part overrides the title: its input provider's text for the input wins,
            // else the part's own text.
            if (editorPart != null) {
                if (editorPart.InputProvider != null) {

                    newPage.Title = editorPart.InputProvider.GetText(input);
                }
                else {
                    newPage.Title = editorPart.Text;
                }
            }
            // The scenario keeps a back reference to its page, which DeleteScenario uses to close
            // it.
            scenario.TagPage = newPage; // 把tab page赋值给scenario
            //激活Tabpage
            newPage.Selected = true;
            //将Tabpage添加到Tabgroup的Pages中去
            if (null == showInPage)
            {
                TabbedGroups.ActiveLeaf.TabPages.Add(newPage);
            }
        }
        #region Design Mode

        /// <summary>
        /// Appends the localized design-time suffix to the page title when the scenario is at
        /// design time; runtime titles are left untouched.
        /// </summary>
        private void SetScenarioInput(UFIDATagPage page, IScenario scenario) {
            if (scenario.AtDesignTime) {
                ((TabPage)page).Title += SR.GetString("s.DesignTime");
            }
        }

        #endregion Design Mode

        #region Runtime Mode

        /// <summary>
        /// Ownership is compared case-insensitively by lower-casing both IDs, e.g. "Admin" and
        /// "ADMIN" match and pick the personal input.
        /// </summary>
        private object GetScenarioRuntimeInput(IScenario scenario) {
            WorkScenario workScenario = scenario as WorkScenario;
            if (workScenario.ScenarioEntity.UserId.ToLower() == ScenarioMiner.UserID.ToLower()) {
                return scenarioInputRuntimePersonal;
            }
            else {
                return scenarioInputRuntimePublic;
            }
        }
        #endregion Runtime Mode

        ///TabbedGroups是最上层的控件，相当于容器
        private TabbedGroups tabbed;
        /// <summary>
        /// Fetched from the main frame form on first access; the four page event handlers are
        /// hooked once, when the groups are first found.
        /// </summary>
        public TabbedGroups TabbedGroups
        {
            get
            {
                if (tabbed == null)
                {
                    tabbed = (ScenarioMiner.PortalAdvisor.MainFrame.Form as IMainFrameForm).TabbedGroups;
                    // If the form has no groups yet, the field stays null and the next access
                    // tries again.
                    if (tabbed != null)
                    {
                        DBG.DbgTrace("GetTabbedGroups OK!");
                        tabbed.PageContextMenu += new TabbedGroups.PageContextMenuHandler(tabbed_PageContextMenu);
                        tabbed.PageChanged += new TabbedGroups.PageChangeHandler(tabbed_PageChanged);
                        tabbed.PageCloseRequest += new TabbedGroups.PageCloseRequestHandler(tabbed_PageCloseRequest);
                        tabbed.PageClosed += new TabbedGroups.PageClosedHandler(tabbed_PageClosed);
                    }
                    else {
                        DBG.DbgTrace("GetTabbedGroups FORM");
                    }
                }
                return tabbed;
            }
        }

        /// <summary>
        /// 场景释放
        /// </summary>
        /// <param name="e"></param>
        void tabbed_PageClosed(Crownwood.DotNetMagic.Controls.TabbedGroups tg, Crownwood.DotNetMagic.Controls.TGCloseRequestEventArgs e)
        {
            // Every closed page has its scenario released; the `as` cast gives null for pages of
            // another type.
            ReleseScenario(e.TabPage as UFIDATagPage);
        }

        /// <summary>
        /// Only pages holding a WorkScenario are released: the input is cleared, the pane emptied
        /// and disposed, the page unbound, then the scenario disposed. Any exception, including one
        /// from a null page, is traced and swallowed so closing continues.
        /// </summary>
        void ReleseScenario(UFIDATagPage tabPage) {
            try
            {
                WorkScenario work = tabPage.Scenario as WorkScenario;
                if (work!=null)
                {
                    tabPage.Input = null;
                    tabPage.Control.Controls.Clear();
                    // The check is for the exact Form type, so a Form subclass is disposed without
                    // being closed first.
                    if (tabPage.Control.GetType() == typeof(Form))
                    {
                        (tabPage.Control as Form).Close();
                    }
                    tabPage.Control.Dispose();
                    tabPage.Control = null;
                    tabPage.Scenario = null;
                   
                    work.Dispose();
                }
             }
                    

            catch (Exception ex)
            {
                DBG.DbgTrace("释放流式不局内部视图控件报错:{0},stack:{1}", ex.Message, ex.StackTrace.ToString());
            }
        }

        void tabbed_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e) {
            // When PageShowUtil counts a single page for the active scenario, the active scenario
            // is cleared before that page closes.
            if (PageShowUtil.getTotalPageCount(ScenarioMiner.ActiveScenario) == 1)
                ScenarioMiner.ActiveScenario = null;
        }

		[EventPublication("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/PageSwitched")]
		public event EventHandler PageSwitched;

        [EventPublication("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/PageSwitchedToMessageCenter")]
        public event EventHandler PageSwitchedToMessageCenter;

		/// <summary>
		/// Makes the selected page's scenario active and raises AfterScenarioSwitch; then an
		/// untagged scenario raises PageSwitched, while a tagged one raises
		/// PageSwitchedToMessageCenter at runtime only.
		/// </summary>
		void tabbed_PageChanged(TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabPage tp) {
			UFIDATagPage page = tp as UFIDATagPage;
			if (page != null) {
				ScenarioMiner.ActiveScenario = page.Scenario;
				FireAfterScenarioSwitch(page.Scenario);
                
				if (page.Scenario.Tag == null) {
					if (PageSwitched != null)
                    {
						PageSwitched(page.Scenario, new EventArgs());
					}
				}
                else
                {
                    if (!page.Scenario.AtDesignTime && PageSwitchedToMessageCenter != null)
                    {
                        PageSwitchedToMessageCenter(page.Scenario, new EventArgs());
                    }

                }
			}
		}


        /// <summary>
        /// 激活导航栏事件,依赖MainForm状态栏定义此事件
        /// 从打印到协查退回，返回到导航栏
        /// </summary>
        [EventPublication("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/ActivateNavigationBarOnMenuClick")]
        public event EventHandler ActivateNavigationBarOnMenuClick;
        /// <summary>
        /// 激活导航栏
        /// </summary>
        /// <param name="sender"></param>
        public void ActivateNavigationBar(object sender)
        {
            // Raised only when subscribed, passing the caller's sender through unchanged.
            if (ActivateNavigationBarOnMenuClick!=null)
            {
                ActivateNavigationBarOnMenuClick(sender, new EventArgs());
            }
        }
        //存放上下文菜单
        Dictionary<ScenarioType, List<MenuCommand>> ContextMenuCommands = new Dictionary<ScenarioType, List<MenuCommand>>();
        /// <summary>
        /// 上下文菜单的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void cmd_Click(object sender, EventArgs e) {

            // Runs the action stored in the clicked command's Tag; other senders or tags are
            // ignored.
            MenuCommand command = sender as MenuCommand;
            if (command != null) {
                IAction action = command.Tag as UFIDA.U8.Portal.Framework.Actions.Action;
                if (action != null) {
                    action.Run();
                }
            }
        }

        /// <summary>
        /// 上下文菜单的创建事件，来动态创建场景中的视图控件的上下文菜单的方式
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="e"></param>
        private void tabbed_PageContextMenu(TabbedGroups tg, TGContextMenuEventArgs e)
        {

            // Extra entries are added only for an active runtime WorkScenario that has a context
            // menu and whose FilterContextMenu accepts the menu's commands.
            if (((ScenarioMiner.ActiveScenario as WorkScenario) != null) && (ScenarioMiner.ActiveScenario as WorkScenario).FilterContextMenu(e.ContextMenu.MenuCommands) && !ScenarioMiner.ActiveScenario.AtDesignTime && ((ScenarioMiner.ActiveScenario as WorkScenario).ContextMenu != null))
            {
                WorkScenario workScenario = (ScenarioMiner.ActiveScenario as WorkScenario);
                if (workScenario != null && workScenario.ScenarioEntity.Views != null && workScenario.ScenarioEntity.Views.Count > 0)
                {
                    //添加窗口特有菜单
                    System.Collections.Hashtable aa = ScenarioMiner.ActiveScenario.GetViewParts();
                    if (aa != null)
                    {
                        List<MenuCommand> commandList = new List<MenuCommand>();
                        // A separator goes first so the per-view entries sit apart from the
                        // standard page commands.
                        commandList.Add(new MenuCommand("-"));
                        foreach (System.Collections.DictionaryEntry de in aa)
                        {
                            UFIDA.U8.Portal.Framework.MainFrames.ViewPart temp = de.Value as UFIDA.U8.Portal.Framework.MainFrames.ViewPart;
                            string tempStr = temp.InstanceID;
                            UFIDA.U8.Portal.Framework.Actions.Action action = new UFIDA.U8.Portal.Framework.Actions.Action(tempStr, temp.Text, this.ScenarioMenubarActionDelegate);
                            action.Tag = temp;
                            action.Style = UFIDA.U8.Portal.Framework.Universal.MenubarToolItemStyle.CheckBox;
                            MenuCommand command = new MenuCommand();
                            command.Text = temp.Text;
                            // Clicks are routed to the shared instance, whose cmd_Click runs the
                            // action built here.
                            command.Click += new EventHandler(Instance.cmd_Click);
                            command.Tag = action;
                            UFIDA.U8.Portal.Framework.MainFrames.ScenarioParameter para1 = new UFIDA.U8.Portal.Framework.MainFrames.ScenarioParameter();
                            para1.ActionType = "IsViewVisible";
                            para1.ParamValues.Add("instanceID", temp.InstanceID);
                            action.IsChecked = Convert.ToBoolean(ScenarioMiner.ActiveScenario.DoAction(para1));
                            action.Properties.Add("ScenarioID", ScenarioMiner.ActiveScenario.ID);
                            action.Properties.Add("ViewID", temp.Id);
                            action.Properties.Add("DV", 1);
                            // The menu check mark mirrors the view's visibility, as reported by
                            // the scenario's "IsViewVisible" action.
                            command.Checked = action.IsChecked;
                            commandList.Add(command);
                        }

                        e.ContextMenu.MenuCommands.AddRange(commandList.ToArray());
                    }
                }
            }

            
        }

        #region 消息代理

        /// <summary>
        /// 运行时切换信息，所有场景tabstrip为唯一变量，所有场景受其影响
        /// pagemanager的目的是不用从tabpagecollection中dispose掉收集为manager中
        /// 以便控制整个场景中视图信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
		public bool PublishMessage(IMessage message) {
            // Walks every leaf and every page and hands the message to each WorkScenario's entity;
            // the result is always true, whatever the scenarios do.
            for (TabGroupLeaf leaf = Instance.TabbedGroups.FirstLeaf(); leaf != null; leaf = Instance.TabbedGroups.NextLeaf(leaf))
            {
                foreach (UFIDATagPage page in leaf.TabPages)
                {
                    #region Default
                    WorkScenario myScenario = page.Scenario as WorkScenario;
                    if (myScenario != null)
                    {
                        ///各个场景中分别PublishMessage：
                        myScenario.ScenarioEntity.PublishMessage(message);
                    }

                    #endregion Default
                }

            }
            return true;
		}
        /// <summary>
        /// Stops at the first page, across all leaves, whose ID matches; returns false when none
        /// matches, otherwise the scenario's own result.
        /// </summary>
        public bool PublishMessage(IMessage message, string pageID)
        {
            UFIDATagPage utg = null;
            for (TabGroupLeaf leaf = Instance.TabbedGroups.FirstLeaf(); leaf != null && utg == null; leaf = Instance.TabbedGroups.NextLeaf(leaf))
            {
                foreach (UFIDATagPage page in leaf.TabPages)
                {
                    if (pageID == page.ID)
                    {
                        utg = page;
                        break;
                    }
                }
            }
            return utg!= null && utg.Scenario.PublishMessage(message);
        }
        public bool PublishMessage(IMessage message, UFIDATagPage page)
        {
            // Resolves by the page's ID, so the first page sharing that ID receives the message.
            return PublishMessage(message, page.ID);
        }
        #endregion 消息代理
    }
}
