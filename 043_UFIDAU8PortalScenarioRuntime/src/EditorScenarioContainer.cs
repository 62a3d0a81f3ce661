/*
 * Hosts editor panes inside a user control whose docking manager arranges dockable view contents
 * around an inner container. Custom window messages and a key press drive the view handling:
 * showing or hiding one view, whose ID arrives as a hash in the message's WParam, or toggling all
 * views at once. A single view is found among the docking manager's contents, or else built from
 * the scenario's view part definition. Toggling all views saves the current layout as a byte array
 * in a static map keyed by the active scenario ID, and the next toggle restores it. Scenario must
 * be assigned before events or messages arrive, because the handlers read it without a guard.
 */
using System;
using Crownwood.DotNetMagic.Docking;
using System.Windows.Forms;
using System.Collections;

using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
#region Desing Scenario


namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// Implements IScenarioContainer by exposing itself as the container control and by building
    /// editor panes for editor parts.
    /// </summary>
    public class EditorScenarioContainer : UserControl, IScenarioContainer, IDisposable
    {
       
        /// <summary>
        /// Created in Init with this control as host and editorContainer as inner control. It is
        /// set to null only in Dispose, after which DockMgr returns null.
        /// </summary>
        private DockingManager dockMgr;
        
        private IScenario m_Scenario;
                
        private ContainerControl editorContainer;

        /// <summary>
        /// Maps a dock State to the first WindowContent that ResetViewPartLocation created for that
        /// state. Later views with the same state are placed into that window or its zone.
        /// </summary>
        private Hashtable m_windowContents = new Hashtable();

        /// <summary>
        ///  《layoutKey,layoutByte》
        /// </summary>
        private static Hashtable m_LayoutMap = Hashtable.Synchronized(new Hashtable());

        public EditorScenarioContainer(string uniqueName)
        {
            // The name is assigned before Init builds the child controls and docking manager.
            this.Name = uniqueName;
            Init();
        }

        private void Init()
        {
            Dock = DockStyle.Fill;
            BackColor = UFIDA.U8.Portal.Common.StyleManager.Default.BackColor;

           
            // The editor container is added first and then becomes the docking manager's
            // InnerControl, so docked contents are laid out around it.
            editorContainer = new ContainerControl();
            editorContainer.Name = "ContainerControl";
            editorContainer.Dock = DockStyle.Fill;
            editorContainer.BackColor = UFIDA.U8.Portal.Common.StyleManager.Default.BackColor;
            Controls.Add(editorContainer);

            dockMgr = new DockingManager(this, Crownwood.DotNetMagic.Common.VisualStyle.IDE);

            dockMgr.InnerControl = editorContainer;
            dockMgr.BackColor = UFIDA.U8.Portal.Common.StyleManager.Default.BackColor;

            dockMgr.ContentShown += new DockingManager.ContentHandler(dockMgr_ContentShown);
            dockMgr.ContentHidden += new DockingManager.ContentHandler(dockMgr_ContentHidden);

            dockMgr.Customize = true;
            dockMgr.ResizeBarColor = UFIDA.U8.Portal.Common.StyleManager.Default.BackColor;
        }

        /// <summary>
        /// Acts only at runtime and only for one specific content, matched on its lowercased unique
        /// name. If the user confirms the dialog and asks to hide the helper view, the scenario
        /// runs a SaveAsPrivateLayout action with showMessage set to false.
        /// </summary>
        void dockMgr_ContentHidden(Content c, EventArgs cea)
        {
            if (!Scenario.AtDesignTime)
            {
                if (c.UniqueName.ToLower() == "32727090-a22a-405a-8dfc-dcce89435d44")
                {
                    HelperView hv = new HelperView(c.Title);
                    if (DialogResult.OK == hv.ShowDialog())
                    {
                        if (hv.IsHideHelperView)
                        {
                            ScenarioParameter para = new ScenarioParameter();
                            para.ActionType = "SaveAsPrivateLayout";
                            para.ParamValues.Add("showMessage", false);
                            Scenario.DoAction(para);
                        }
                    }
                }
            }

        }

        void dockMgr_ContentShown(Content c, EventArgs cea)
        {

        }

        public DockingManager DockMgr
        {
            get
            {
                return dockMgr;
            }
        }

        #region IEditorContainer 成员

        /// <summary>
        /// Wraps the part's control in a new EditorPane, docked to fill. If the part creates no
        /// control, it logs timing and returns null instead of an empty pane.
        /// </summary>
        public Control OpenEditor(IEditorPart editorPart, object input)
        {
            EditorPane editorPane = new EditorPane();
            editorPane.BackColor = UFIDA.U8.Portal.Common.StyleManager.Default.BackColor;
            Control ctl = editorPart.CreatePartControl(input);

            if (ctl == null)
            {
                PerformanceTimer.TimeEnd("【In ScenarioContainer.OpenEditor1.0.0.0({0}, {1}), time consumed:】", editorPart != null ? editorPart.Id : string.Empty, input != null ? input.ToString() : string.Empty);
                return null;
            }
            ctl.Dock = DockStyle.Fill;

            editorPane.Controls.Add(ctl);

            return editorPane;
        }

        public IScenario Scenario
        {
            get
            {
                return m_Scenario;
            }
            set
            {
                m_Scenario = value;
            }
        }

        public ContainerControl EditorContainer
        {
            get
            {
                return editorContainer;
            }
        }

        #endregion

        #region IScenarioContainer 成员

        /// <summary>
        /// Returns the control itself, so Dispose, which goes through this property, disposes this
        /// control's own children and then the control.
        /// </summary>
        public Control ContainerControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// On a key-down whose WParam equals 123, toggles all views. The message is always passed
        /// on to the base so normal key handling still runs.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message msg)
        {
            if (msg.Msg == NativeMethods.WM_KEYDOWN)
            {
                IntPtr hWnd = msg.WParam;

                if (hWnd.ToInt32() == 123)
                {
                    this.ShowOrHideAllViews();
                }
            }

            return base.ProcessKeyPreview(ref msg);
        }

        /// <summary>
        /// Maps custom message numbers to actions: 1586 closes the active page, 1587 toggles all
        /// views, 1591 shows and 1592 hides the view whose hashed ID is in WParam. Exceptions are
        /// swallowed so base.WndProc always runs.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == 1586)
                {
                    CloseActivePage();
                }

                if (m.Msg == 1587)
                {
                    ShowOrHideAllViews();
                }

                if (m.Msg == 1591)
                {
                    ShowView((int)m.WParam);
                }
                if (m.Msg == 1592)
                {
                    HideView((int)m.WParam);
                }
            }
            catch
            {
            }
            base.WndProc(ref m);
        }

        private void CloseActivePage()
        {
        }

        /// <summary>
        /// Acts as a toggle and uses this container's docking manager only while some scenario is
        /// active. If any content is visible, it stores the layout under the active scenario ID,
        /// overwriting an older entry, and then hides everything. Otherwise it reloads the stored
        /// layout; with no stored entry, nothing reappears. Example: two visible views are saved
        /// and hidden on the first call, and the second call finds none visible and reloads both.
        /// </summary>
        private void ShowOrHideAllViews()
        {
            DockingManager dockingManager = null;
            if (ScenarioMiner.ActiveScenario != null)
            {
                dockingManager = DockMgr;
            }

            if (dockingManager == null)
            {
                return;
            }

            // 显示全部 Views
            if (ShowAtLeastOneView(dockingManager))
            { 
                // 是否有记录
                if (m_LayoutMap.ContainsKey(ScenarioMiner.ActiveScenario.ID))
                {
                    m_LayoutMap[ScenarioMiner.ActiveScenario.ID] = dockingManager.SaveConfigToArray();
                }
                else
                {
                    m_LayoutMap.Add(ScenarioMiner.ActiveScenario.ID, dockingManager.SaveConfigToArray());
                }

                // Hide All Views
                dockingManager.HideAllContents();
            }
            else
            {
                // Show Previous Views
                if (m_LayoutMap.ContainsKey(ScenarioMiner.ActiveScenario.ID)) {
                    dockingManager.LoadConfigFromArray((byte[])m_LayoutMap[ScenarioMiner.ActiveScenario.ID]);
                }
            }
        }

        /// <summary>
        /// Returns true at the first visible content, and false when Contents is empty or all
        /// contents are hidden.
        /// </summary>
        private bool ShowAtLeastOneView(DockingManager dockingManager)
        {
            bool result = false;
            foreach (Content content in dockingManager.Contents)
            {
                if (content.Visible)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns quietly without a scenario. GetContent may create a content that the manager has
        /// not shown yet, and that content is then hidden.
        /// </summary>
        private void HideView(int viewID)
        {
            if (this.Scenario == null)
            {
                return;
            }

            DockingManager dockingManager = DockMgr;
            if (dockingManager == null)
            {
                return;
            }

            Content content = GetContent(dockingManager, viewID);
            if (content != null)
            {
                dockingManager.HideContent(content);
            }
        }

        /// <summary>
        /// The int is a string hash, not a name. Lookup runs in three stages: the hash of each
        /// content's UniqueName, then the hash of the Id of the ViewPart in its Tag, then a view
        /// part fetched by that hash and the scenario ID and turned into a new content by the
        /// scenario. Because hashes can collide, the first match in Contents order wins.
        /// </summary>
        private Content GetContent(DockingManager dockingManager, int uniqueName)
        {
            Content result = null;
            if (this.Scenario == null)
            {
                return result;
            }

            // by name
            foreach (Content content in dockingManager.Contents)
            {
                if (uniqueName == content.UniqueName.GetHashCode())
                {
                    result = content;
                    return result;
                }
            }

            // by viewPart.id
            foreach (Content content in dockingManager.Contents)
            {
                if (uniqueName == (content.Tag as ViewPart).Id.GetHashCode())
                {
                    result = content;
                    return result;
                }
            }

            // create new content
            ViewPart viewPart = ScenarioHelper.GetViewPartByID(uniqueName, Scenario.ID);
            if (viewPart == null)
            {
                return result;
            }
            // Passed by ref as the call requires; its value afterwards is not used here.
            int dockState = 0;
            result = (Scenario as EditorScenario).CreateViewContentByViewPart(viewPart, Scenario, dockingManager, ref dockState, 0, null);
            return result;
        }

        /// <summary>
        /// Shows one view without disturbing the others. Visibility is snapshotted before the
        /// content is added, then replayed, so the addition cannot change the other views. A newly
        /// added content is positioned from its location data before it is shown.
        /// </summary>
        private void ShowView(int viewID)
        {                        
            if (this.Scenario == null)
            {
                return;
            }

            DockingManager dockingManager = dockMgr;
            if (dockingManager == null)
            {
                return;
            }

            Content content = GetContent(dockingManager, viewID);
            if (content == null)
            {
                return;
            }

            // Snapshot of every current content's visibility, keyed by UniqueName.
            Hashtable viewVisibleStates = RecordViewVisibleState(dockingManager);
            bool flag = false;

            // 加入内容到 Content 集合中            
            if (!ContainsContent(dockingManager, content))
            {
                dockingManager.Contents.Add(content);
                flag = true;
                // The new content's own visibility joins the snapshot so the replay treats it like
                // the rest.
                viewVisibleStates.Add(content.UniqueName, content.Visible);
            }

            // 显示视图
            PlaybackViewVisibleState(dockingManager, viewVisibleStates);

            // 重定位 ViewPart
            if (flag)
            {
                ResetViewPartLocation(content);
            }

            // 显示视图
            dockingManager.ShowContent(content);

            // 处理是否自动隐藏
            if (content.IsAutoHidden) 
            {
                // A content left auto-hidden is toggled so it stays pinned open after being shown.
                dockingManager.ToggleContentAutoHide(content);
            }
        }

        /// <summary>
        /// Keeps the first window registered for a state; later windows for the same state are
        /// ignored.
        /// </summary>
        private void RegisterWinContent(WindowContent wc,State state)
        {
            if (!m_windowContents.ContainsKey(state))
            {
                m_windowContents.Add(state, wc);
            }
        }

        /// <summary>
        /// Reads a LocationEntity from the view part's Tag; without one, the content stays where it
        /// is. With a window already registered for the dock state, AutoHide toggles auto-hide,
        /// OneWin adds the content as a tab in that window, and OneZone adds it at index 0 of that
        /// window's zone, or in a new unregistered window when the window has no zone. When neither
        /// flag is set, nothing moves. Without a registered window, a new window is created for the
        /// state and registered.
        /// </summary>
        private void ResetViewPartLocation(Content content)
        {
            ViewPart viewPart = content.Tag as ViewPart;
            if (viewPart.Tag != null)
            {
                UFIDA.U8.Portal.Scenario.Common.Entities.LocationEntity le = viewPart.Tag as UFIDA.U8.Portal.Scenario.Common.Entities.LocationEntity;
                State state=(State)le.DockState;
                WindowContent wc = m_windowContents[state] as WindowContent;
                if (wc != null)
                {
                    if(le.AutoHide)
                    {
                        dockMgr.ToggleContentAutoHide(content);
                    }
                    else
                    {
                       if (le.OneWin)
                       {
                           dockMgr.AddContentToWindowContent(content, wc);
                       }
                       else
                       {
                           if (le.OneZone)
                           {
                               if (wc.ParentZone != null)
                               {
                                   dockMgr.AddContentToZone(content, wc.ParentZone, 0);
                               }
                               else 
                               {
                                  wc= dockMgr.AddContentWithState(content, state);
                               }
                           }
                       }
                    }
                }
                else
                {
                    wc= dockMgr.AddContentWithState(content, state);
                    RegisterWinContent(wc, state);
                    if(le.AutoHide)
                    {
                        dockMgr.ToggleContentAutoHide(content);
                    }
                }
            }
        }

        /// <summary>
        /// 播放视图的可见状态
        /// </summary>
        private void PlaybackViewVisibleState(DockingManager dockingManager, Hashtable viewVisibleStates)
        {
            // Each key is hashed and resolved through GetContent, and show or hide is called only
            // when the recorded state differs from the current one.
            foreach (DictionaryEntry de in viewVisibleStates)
            {
                Content c = GetContent(dockingManager, de.Key.ToString().GetHashCode());
                if (c != null)
                {
                    if ((bool)de.Value && !c.Visible)
                    {
                        dockingManager.ShowContent(c);
                    }
                    if (!((bool)de.Value) && c.Visible)
                    {
                        dockingManager.HideContent(c);
                    }
                }
            }
        }

        /// <summary> 
        /// 检测脚本的视图部件是否包含指定的 Content
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private bool ContainsContent(DockingManager dockingManager, Content content)
        {
            bool result = false;
            foreach (Content item in dockingManager.Contents)
            {
                if (item.UniqueName.Equals(content.UniqueName))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 记录视图的可见状态
        /// </summary>
        private Hashtable RecordViewVisibleState(DockingManager dockingManager)
        {
            Hashtable viewVisibleStates = Hashtable.Synchronized(new Hashtable());
            foreach (Content item in dockingManager.Contents)
            {
                // Hashtable.Add throws ArgumentException if two contents share a UniqueName.
                viewVisibleStates.Add(item.UniqueName, item.Visible);
            }
            return viewVisibleStates;
        }

        #endregion

        #region IDisposable 成员

         /// <summary>
         /// Detaches the inner control and unhooks the handlers first, so no content events fire
         /// during teardown. It then disposes the editor container's children and the container,
         /// this control's remaining children and this control, and finally the docking manager.
         /// </summary>
         void System.IDisposable.Dispose()
        {
            dockMgr.InnerControl = null;

            dockMgr.ContentShown -= new DockingManager.ContentHandler(dockMgr_ContentShown);
            dockMgr.ContentHidden -= new DockingManager.ContentHandler(dockMgr_ContentHidden);


            foreach (Control item in editorContainer.Controls)
            {
                item.Dispose();
            }
            editorContainer.Controls.Clear();
            editorContainer.Dispose();

            foreach (Control item in this.ContainerControl.Controls)
            {
                item.Dispose();
            }
            ContainerControl.Controls.Clear();
            ContainerControl.Dispose();

            dockMgr.Dispose();
            dockMgr = null;
        }
        #endregion

        #region IScenarioContainer 成员

        /// <summary>
        /// Forwards to Control.BringToFront, which moves this control to the top of its parent's
        /// z-order.
        /// </summary>
        void IScenarioContainer.BringToFront()
        {
            this.BringToFront();
        }

        #endregion
    }
}
#endregion
