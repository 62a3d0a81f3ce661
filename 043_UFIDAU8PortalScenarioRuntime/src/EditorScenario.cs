/*
 * Runs a work scenario whose views are dockable contents and whose main area hosts editor forms.
 * OpenEditor asks the scenario container for an editor control, embeds it as a borderless child
 * form, and then has the scenario manager show the scenario. ShowScenario turns each view part not
 * yet present into a docking content, applies the stored layout while FirstLayout is set, and
 * brings the container to the front. DoAction dispatches string-named actions such as save,
 * save-as, edit, delete and restore; most of them first read the live docking state back into
 * ScenarioEntity's ViewState and Layout strings, then hand the entity to a helper. Dispose tears
 * down the editor container, the container control and the scenario container, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using UFIDA.U8.Portal.Common;
using UFIDA.U8.Portal.Common.Collections;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Common.CommunicationService;
using Crownwood.DotNetMagic.Docking;
using UFIDA.U8.Portal.Framework.Internals;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// Scenario type that keeps its views in the docking manager of an EditorScenarioContainer,
    /// which most methods here reach by casting ScenarioContainer to that type.
    /// </summary>
    public class EditorScenario : WorkScenario
    {
        #region 构造函数
        /// <summary>
        /// This overload does not set ScenarioContainer, so methods that use the container
        /// (OpenEditor, ShowScenario, the save actions, Dispose) need it assigned before they run.
        /// </summary>
        public EditorScenario(ScenarioEntity scenarioEntity)
        {
            this.ScenarioEntity = scenarioEntity;
        }

        public EditorScenario(ScenarioEntity scenarioEntity, IScenarioContainer scenarioContainer)
        {
            this.ScenarioEntity = scenarioEntity;
            this.ScenarioContainer = scenarioContainer;
            // Links the container back to this scenario, so each side references the other.
            this.ScenarioContainer.Scenario = this;
        }
        #endregion

        #region 重写的方法
        /// <summary>
        /// Passes an empty menu ID and fromUserClick false to the full overload.
        /// </summary>
        public override IEditorPart OpenEditor(string editorId, object input)
        {
            return OpenEditor(editorId, input, string.Empty, false);
        }

        public override IEditorPart OpenEditor(string editorId, object input, string menuID, bool fromUserClick)
        {
            try
            {
                // Captured before the container is asked for a control, so the fallback branch can
                // reselect the tab that was active when the call started; the as-cast gives null
                // when the active page is another kind of tab.
                UFIDA.U8.Portal.Framework.Internals.UFIDATagPage page=ScenarioManager.Instance.TabbedGroups.ActiveTabPage as UFIDA.U8.Portal.Framework.Internals.UFIDATagPage;
                // The same lookup is repeated for the return value below.
                IEditorPart editorPart = GetEditorPart(editorId);

                // A null control means there is nothing to embed; that case goes to the else
                // branch.
                Control control = ScenarioContainer.OpenEditor(editorPart, input);
                // The control is treated as a Form and turned into a non-top-level, borderless
                // child that fills the editor container, with Tag pointing back to this scenario.
                if (control != null)
                {
                    (control as Form).TopLevel = false;
                    (control as Form).FormBorderStyle = FormBorderStyle.None;
                    ((Form)control).Dock = DockStyle.Fill;
                    ((Form)control).Visible = true;
                    ((Form)control).Tag = this;
                    ((Form)control).AutoScroll = true;

                    // This must follow the TopLevel = false step, because WinForms refuses to add
                    // a top-level form as a child control.
                    ScenarioContainer.EditorContainer.Controls.Add(control);

                    // The scenario is shown through the scenario manager only after the form is in
                    // place, passing on the menu ID, the editor part, the input and whether the
                    // user clicked.
                    ScenarioManager.Instance.ShowWorkScenario(this,
                                    ScenarioMiner.PortalAdvisor, menuID, editorPart, input, fromUserClick);
                }
                else if (page != null)
                {//如果control==null，则将当前场景的提示需求tab page设为选中状态
                    page.Selected = true;
                    // Sends message code 1606 to the main frame's window handle, with both message
                    // parameters zero.
                    NativeMethods.SendMessage(ScenarioMiner.PortalAdvisor.MainFrame.Form.Handle, 1606u, 0, 0);
                }
                // Returns the looked-up part even when no control was embedded, so a non-null
                // result does not prove that an editor is visible.
                return GetEditorPart(editorId);
            }
            catch (Exception ex)
            {
                // Any failure is logged with its message and source and becomes a null return
                // instead of propagating.
                DBG.DbgTrace("EditorScenario.OpenEditor中：{0},源：{1}", ex.Message, ex.Source);
                return null;
            }
        }

        /// <summary>
        /// Contents are added to the docking manager before RenderScenarioLayout loads a layout
        /// into it, and the container is raised last. portalAdvisor and menuID are not read here.
        /// </summary>
        public override void ShowScenario(IMainFrameAdvisor portalAdvisor, string menuID)
        {
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)ScenarioContainer).DockMgr;
            // Without a docking manager nothing is shown. The explicit cast throws if the
            // container is not an EditorScenarioContainer.
            if (scenarioDockingManager == null)
            {
                return;
            }

            ShowAsDockingContents(scenarioDockingManager);
            PerformanceTimer.TimeStart();
            RenderScenarioLayout(scenarioDockingManager);
            PerformanceTimer.TimeEnd("【SlideScenario @.3: 场景[{0}]】 进行场景布局", Name);
            SetScenarioContainerMostTop(ScenarioContainer);
            PerformanceTimer.TimeEnd("【＝＝＝＝＝In SlideScenario: 场景[{0}]＝＝＝＝＝】 结束: 显示场景", Name);
        }

        /// <summary>
        /// Returns the view parts that ScenarioHelper holds for this scenario's ID.
        /// </summary>
        public override Hashtable GetViewParts()
        {
            return ScenarioHelper.GetViewPartsByScenarioIDOnlyPeek(this.ID);
        }

        /// <summary>
        /// Dispatches on para.ActionType by exact, case-sensitive string match. An unknown action
        /// type, or a SaveAs dialog that is not confirmed, returns null. The other results are
        /// booleans boxed as object.
        /// </summary>
        public override object DoAction(ScenarioParameter para)
        {
            #region 获取工作区场景的动作参数
            object result = null;
            switch (para.ActionType)
            {
                case "Create":
                    result = CreateScenario();
                    break;
                case "Save":
                    result = SaveScenario();
                    break;
                case "SaveAs":
                    // SaveAs first asks for a name in a modal dialog; any result but OK leaves
                    // result null and saves nothing.
                    SetScenarioName ssn = new SetScenarioName(this);
                    ssn.ShowDialog();
                    if (ssn.DialogResult != DialogResult.OK)
                    {
                        break;
                    }
                    result = SaveAsScenario(ssn.ScenarioName);
                    break;
                case "Cancel":
                    result = Cancel();
                    break;
                case "Edit":
                    result = EditScenario(para);
                    break;
                case "Delete":
                    result = DeleteScenario();
                    // The unboxing works because DeleteScenario returns a bool; only a successful
                    // delete also removes the scenario from the scenario manager.
                    if ((bool)result == true)
                    {
                        ScenarioManager.Instance.DeleteScenario(this);
                    }
                    break;
                case "IsViewVisible":
                    // Reads one content's visibility, selected by the instanceID entry of the
                    // parameter table.
                    result = IsViewVisible(para.ParamValues);
                    break;
                case "RestoreDefault":
                    // Asks the helper to restore the default for this scenario and the current
                    // user, then reports the outcome in a message box.
                    result = RestoreDefault();
                    
                    break;
                case "SaveLayout":
                    // Uses the message-showing variant of SaveLayout.
                    result = SaveLayout();
                    break;
                // Returns at once instead of breaking; the bool is boxed like the other results.
                case "SaveAsPrivateLayout":
                    //如果是保存个人布局，则弹出提示框、为保存成功则给出提示、保存失败也给出提示
                    //如果是保存场景，则不会弹出提示框、为保存成功不会给出提示、保存失败也不会给出提示
                    return SaveAsPrivateLayout(para);
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Decides between saving the whole scenario and saving only a personal layout. When
        /// ScenarioEntity.UserId equals the current ScenarioMiner.UserID, the scenario itself is
        /// saved; otherwise only the current user's layout is saved. Example: showMessage true with
        /// an owner different from the current user leads to SaveLayout(true).
        /// </summary>
        private bool SaveAsPrivateLayout(ScenarioParameter para)
        {
            // Convert.ToBoolean gives false for a missing (null) entry, so an absent showMessage
            // means a silent save. A string such as "yes" throws FormatException.
            bool showMessage = Convert.ToBoolean(para.ParamValues["showMessage"]);

            if (!showMessage) //如果没有弹出提示框，保存成功与失败都不会提示
            {
                if (this.ScenarioEntity.UserId == ScenarioMiner.UserID)
                {
                    return SaveScenario(false); //检查是否为保存场景
                }
                else
                {
                    return SaveLayout(false); //检查是否为保存为个人布局
                }
            }
            else //如果有弹出提示框，则保存成功与失败都提示
            {
                if (this.ScenarioEntity.UserId == ScenarioMiner.UserID)
                {
                    return SaveScenario(true); //检查是否为保存场景
                }
                else
                {
                    return SaveLayout(true); //检查是否为保存为个人布局
                }
            }
        }
        #endregion

        #region 核心代码
        /// <summary>
        /// 使用DockingManager显示场景视图
        /// </summary>
        /// <param name="scenarioDockingManager">场景对应的DockingManager</param>
        private void ShowAsDockingContents(DockingManager scenarioDockingManager)
        {
            DBG.DbgTrace("【＝＝In ShowAsDockingContents: 场景[{0}]＝＝】 开始: 创建场景的所有视图", Name);
            PerformanceTimer.TimeStart();

            // foreach casts each entry to ViewPart, so every non-null entry in Views must be a
            // ViewPart.
            IList views = this.Views;
            // A fresh image list collects the icons for this call. Each added icon's index is the
            // count minus one at that moment; for example, the third icon added gets index 2.
            ImageList tempImageList = new ImageList();
            int i = 0;
            foreach (ViewPart viewPart in views)
            {
                // Null entries are skipped, and so is any view whose InstanceID already names a
                // content; this keeps repeated ShowScenario calls from adding duplicates.
                if (viewPart == null || ContainsThisContent(viewPart.InstanceID, scenarioDockingManager))
                {
                    continue;
                }

                // -1 means the content has no icon.
                int imageIndex = -1;
                if (viewPart.Icon != null)
                {
                    tempImageList.Images.Add(viewPart.Icon);
                    imageIndex = tempImageList.Images.Count - 1;
                }
                try
                {
                    Content content = CreateViewContentByViewPart(viewPart, this, scenarioDockingManager, ref i, imageIndex, tempImageList);
                    // A null content means creation failed and was already logged; that view is
                    // left out.
                    if (content == null)
                    {
                        continue;
                    }
                    scenarioDockingManager.Contents.Add(content);
                 
                }
                catch (Exception ex)
                {
                    // A failure while adding one content is logged, inner exception first, and the
                    // remaining views are still processed.
                    DBG.DbgTrace("{0}:{1}", ex.InnerException != null ? ex.InnerException.ToString() : string.Empty, ex.Message);
                }
            }
            PerformanceTimer.TimeEnd("【＝＝In ShowAsDockingContents: 场景[{0}]＝＝】 结束: 创建场景的所有视图", Name);
        }

        void scenarioDockingManager_ContentHiding(Content c, CancelEventArgs cea)
        {
            System.Windows.Forms.MessageBox.Show(c.Visible+c.Title);
        }

        /// <summary>
        /// 第二版布局
        /// </summary>
        private void RenderScenarioLayout(DockingManager scenarioDockingManager)
        {
            // FirstLayout makes the layout apply once; Cancel sets it back to true to force
            // ScenarioEntity.Layout to load again.
            if (FirstLayout)
            {
                // A non-empty layout is text produced by RegetPrivateScenarioLayout; it is encoded
                // back to UTF-16 bytes for the docking manager.
                if (ScenarioEntity.Layout.Length != 0)
                {
                    scenarioDockingManager.LoadConfigFromArray(System.Text.Encoding.Unicode.GetBytes(ScenarioEntity.Layout));
                }
                else
                {
                    // With no stored layout, every content is shown and that arrangement is
                    // captured immediately as the layout. A later Cancel therefore reloads this
                    // arrangement instead of showing everything again.
                    scenarioDockingManager.ShowAllContents();
                    ScenarioEntity.Layout = RegetPrivateScenarioLayout(scenarioDockingManager);
                }

                FirstLayout = false;
            }
        }

        /// <summary>
        /// Linear scan by UniqueName, which CreateViewContentByViewPart sets to the view's
        /// InstanceID; string.Equals compares ordinally and case-sensitively.
        /// </summary>
        private bool ContainsThisContent(string contentUniqueName, DockingManager scenarioDockingManager)
        {
            foreach (Content c in scenarioDockingManager.Contents)
            {
                if (c.UniqueName.Equals(contentUniqueName))
                {
                    return true;
                }
            }

            return false;
        }

        private void SetScenarioContainerMostTop(IScenarioContainer scenarioContainer)
        {
            scenarioContainer.BringToFront();
        }

        /// <summary>
        /// Attached to each pane's ParentChanged in CreateViewContentByViewPart. It works as a
        /// two-step flag: a pane seen undocked is marked HasBeenFloated, and when it is re-parented
        /// while docked, the grid under its first child has its tooltip state cleared. The flag is
        /// not reset here, so every later docked re-parenting clears the tooltip again.
        /// </summary>
        private void viewPane_ParentChanged(object sender, EventArgs e)
        {
            // v10 版本, 在拖动节点时, FlowLayout 的 DataGridView 的 ToorTip 不会重置，所以
            // v10 中, 在此处重置 ToolTip
            UFIDA.U8.Portal.Framework.Internals.ViewPane viewPane = sender as UFIDA.U8.Portal.Framework.Internals.ViewPane;
            // The cast depends on CreateViewContentByViewPart having stored the Content in
            // ViewContent.
            Content content = viewPane.ViewContent as Content;
            if (viewPane.Parent == null)
            {
                // 不理会浮动窗口父级控件被手动设置为null, 该父级控件会自动回复为原始父级控件
                return;
            }

            if (!content.IsDocked)
            {
                // 如果该内容不是嵌靠状态, 如浮动状态, 就设置 ViewPane.HasBeenFloated = true, 表示该内容可能被拖动过
                viewPane.HasBeenFloated = true;
            }
            else if (viewPane.HasBeenFloated)
            {
                // 移动过节点后, FlowLayout 的 DataGridView 的 ToorTip 不会重置，所以
                // v10 中, 在此处重置 ToolTip
                DBG.DbgTrace("viewPane_ParentChanged----ClearDataGridViewToolTip");
                // Only the pane's first child is searched. If no grid is found, FindDataGridView
                // returns null and the clear step does nothing.
                ClearDataGridViewToolTip(FindDataGridView(viewPane.Controls[0]) as DataGridView);
            }
        }

        /// 在场景的某个内容控件中，查找用流布局器呈现的列表数据部分.
        /// <param name="partControl">内容对应的容器控件</param>
        private Control FindDataGridView(Control partControl)
        {
            Control temp = null;
            // Walks partControl's children depth-first in Controls order and returns the first
            // grid found; partControl itself is not tested, and the result stays null when no
            // child subtree holds a grid.
            foreach (Control c in partControl.Controls)
            {
                temp = FindDataGridViewRecursively(c);
                if (temp != null)
                {
                    return temp;
                }
            }

            return temp;
        }
        /// <summary>
        /// Returns currentControl if it is a grid; otherwise returns the first grid in its subtree
        /// in child order, or null. A grid nested inside another grid's children is never reached,
        /// because the outer grid is returned first.
        /// </summary>
        private Control FindDataGridViewRecursively(Control currentControl)
        {
            if (currentControl is DataGridView)
            {
                return currentControl;
            }
            foreach (Control c in currentControl.Controls)
            {
                if (c is DataGridView)
                {
                    return c;
                }
                else
                {
                    Control found = FindDataGridViewRecursively(c);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        // 移动过节点后, FlowLayout 的 DataGridView 的 ToorTip 不会重置，所以要在 v10 中, 重置 ToolTip
        private void ClearDataGridViewToolTip(DataGridView dataGridView)
        {
            // A null grid, meaning none was found, is ignored.
            if (dataGridView == null)
            {
                return;
            }

            // 实现 DataGridView.CleanUpToolTip()
            object toolTipControl = null;
            // Reads DataGridView's private tooltip holder by reflection, then sets that holder's
            // activated flag to false and drops its ToolTip reference. Each field lookup is
            // guarded, so if a name is absent in the running framework, that step is skipped
            // silently.
            FieldInfo field = typeof(DataGridView).GetField("toolTipControl", BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
            {
                toolTipControl = field.GetValue(dataGridView);
            }
            if (toolTipControl != null)
            {
                field = toolTipControl.GetType().GetField("toolTipActivated", BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    field.SetValue(toolTipControl, false);
                }
                field = toolTipControl.GetType().GetField("toolTip", BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    field.SetValue(toolTipControl, null);
                }
            }
        }
       
        /// <summary>
        /// Snapshots the view states of ScenarioEntity.Views into ViewState before the helper
        /// creates the scenario; any exception is logged and reported as false.
        /// </summary>
        private bool CreateScenario()
        {
            try
            {
                ScenarioEntity.ViewState = ViewState.GetViewState(ScenarioEntity.Views);
                return ScenarioHelper.CreateEditoScenario(ScenarioEntity);
            }
            catch (Exception ex)
            {
                DBG.DbgTrace("In ScenarioManager.CreateScenario (EditorScenario.CreateScenario): 新建场景失败【{0}】。", ex.Message);
            }
            return false;
        }

        private bool EditScenario(ScenarioParameter para)
        {
            try
            {
                // A missing modifyLayout entry converts to false and keeps the layout. When it is
                // true, the layout is emptied, so the next RenderScenarioLayout with FirstLayout
                // set shows all contents and captures a fresh layout.
                bool modifyLayout = Convert.ToBoolean(para.ParamValues["modifyLayout"]);
                if (modifyLayout)
                {
                    ScenarioEntity.Layout = "";
                }

                return ScenarioHelper.EditEditorScenario(ScenarioEntity);
            }
            catch (Exception ex)
            {
                DBG.DbgTrace("In ScenarioManager.EditScenario (EditorScenario.EditScenario): 编辑场景失败【{0}】。", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Discards the unsaved arrangement by reapplying ScenarioEntity.Layout; setting
        /// FirstLayout to true lets RenderScenarioLayout run again. Returns false only when there
        /// is no docking manager.
        /// </summary>
        private bool Cancel()
        {
            bool ret = false;
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;
            if (scenarioDockingManager != null)
            {
                this.FirstLayout = true;
                RenderScenarioLayout(scenarioDockingManager);
                ret = true;
            }

            return ret;
        }

        // 删除场景过程
        private bool DeleteScenario()
        {
            bool ret = false;

            // The helper's result is returned unchanged; DoAction uses it to decide whether to
            // also remove the scenario from the manager.
            ret = ScenarioHelper.DeleteScenario(this.ScenarioEntity);

            return ret;
        }

        /// <summary>
        /// 主场景保存，直接调个人场景的保存方法
        /// </summary>
        /// <returns></returns>
        private bool SaveScenario()
        {
            // The parameterless save always announces its result.
            return SaveScenario(true);
        }

        /// <summary>
        /// 主场景保存，直接调个人场景的保存方法
        /// </summary>
        /// <returns></returns>
        private bool SaveScenario(bool showMessage)
        {
            // ViewState and Layout are read back from the live docking manager before saving, so
            // the in-memory entity changes even if the save then fails. Exceptions are logged and
            // leave ret false; with no docking manager, nothing is saved or shown.
            bool ret = false;
            try
            {
                DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;
                if (scenarioDockingManager != null)
                {
                    ScenarioEntity.ViewState = RegetPrivateScenarioViewState();
                    ScenarioEntity.Layout = RegetPrivateScenarioLayout(scenarioDockingManager);

                    ret = ScenarioHelper.SaveEditorScenario(this,ScenarioEntity);

                    if (showMessage)  //是否弹出提示框
                    {
                        if (ret)
                        {
                            MessageBox.Show(SR.GetString("s.tasksaveok"), SR.GetString("s.saveScenario"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                        else
                        {
                            MessageBox.Show(SR.GetString("s.tasksavefailed"), SR.GetString("s.saveScenario"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.DbgTrace("保存出错 ScenarioPrivate.SaveEditorScenario：{0}，{1}", Name, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Serializes the docking configuration as UTF-16 bytes, decodes them to text and drops the
        /// first character. RenderScenarioLayout encodes this string the same way when loading. The
        /// method is static and needs only a docking manager.
        /// </summary>
        public static string RegetPrivateScenarioLayout(DockingManager scenarioDockingManager)
        {
            string strLayout = string.Empty;
            byte[] buffer = scenarioDockingManager.SaveConfigToArray(System.Text.Encoding.Unicode);
            strLayout = System.Text.Encoding.Unicode.GetString(buffer);
            strLayout = strLayout.Substring(1);

            return strLayout;
        }

        private string RegetPrivateScenarioViewState()
        {
            // Rebuilds the view list from the docking contents rather than from Views. The stored
            // order therefore follows the Contents order, and contents whose Tag is not a ViewPart
            // are left out.
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;

            IList views = new CustomizedList();
            foreach (Content c in scenarioDockingManager.Contents)
            {
                //通过Visible判断ViewPane是否可见 
                //在场景视图显示的时候创建创建ViewPane，与此同时，将ViewPane的Visible设定为true，
                //而且在场景初始化、不显示场景的时候，将ViewPane的Visible设定为false
                ViewPart viewPart = c.Tag as ViewPart;
                if (viewPart != null)
                {
                    // Writes Visible as 1 or 0 onto the same ViewPart objects that
                    // CreateViewContentByViewPart stored in each Tag, so reading the state also
                    // updates those view parts.
                    viewPart.Visible = c.Visible ? 1 : 0;
                    views.Add(viewPart);
                }
            }

            return ViewState.GetViewState(views);
        }

        /// <summary>
        /// Saves a copy under a new name for the current user. A new entity with this scenario's ID
        /// and the chosen name takes the current Views, view state, layout, and the DispalyBizNav
        /// and IndentBizNav settings; the fields of ScenarioEntity itself are left unchanged.
        /// </summary>
        private bool SaveAsScenario(string scenarioName)
        {
            bool ret = false;
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;
            // Without a docking manager, the result is false and no message is shown.
            if (scenarioDockingManager == null)
            {
                return ret;
            }

            try
            {
                ScenarioEntity scenarioEntity = new ScenarioEntity(ID, scenarioName);

                scenarioEntity.Views = Views;
                scenarioEntity.ViewState = RegetPrivateScenarioViewState();
                scenarioEntity.Layout = RegetPrivateScenarioLayout(scenarioDockingManager);
                scenarioEntity.DispalyBizNav = this.ScenarioEntity.DispalyBizNav;
                scenarioEntity.IndentBizNav = this.ScenarioEntity.IndentBizNav;

                //场景另存为个人场景
                ret = ScenarioHelper.SaveAsEditorScenario(scenarioEntity, ScenarioMiner.UserID, this.MenuID);
                // Success or failure is always shown to the user; exceptions are rethrown to
                // DoAction's caller.
                if (ret)
                {
                    MessageBox.Show(SR.GetString("s.savePrivateScenarioSuccessfully"), SR.GetString("s.scenarioCustomizationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(SR.GetString("s.savePrivateScenarioFailed"), SR.GetString("s.scenarioCustomizationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// The docking manager is only checked for presence. The helper does the restore with this
        /// scenario's ID and the current user, and the on-screen layout is not reloaded here.
        /// </summary>
        private bool RestoreDefault()
        {
            bool ret = false;
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;
            if (scenarioDockingManager == null)
            {
                return ret;
            }

            try
            {
                ret = ScenarioHelper.RestoreDefault(this.ID, ScenarioMiner.UserID);
                if (ret)
                {
                    MessageBox.Show(SR.GetString("s.restoreSucessfully"), SR.GetString("s.restorePrompt"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(SR.GetString("s.restoreFailed"), SR.GetString("s.restorePrompt"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                DBG.DbgTrace("恢复默认布局错误：{0}，{1}", this.ID, ex.Message);
            }

            return ret;
        }

        private bool IsViewVisible(Hashtable paramValues)
        {
            // The instanceID entry must be present. Returns the Visible flag of the content whose
            // UniqueName matches it; an unknown ID gives false.
            string instanceID = paramValues["instanceID"].ToString();
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;

            foreach (Content c in scenarioDockingManager.Contents)
            {
                if (c.UniqueName.Equals(instanceID))
                {
                    return c.Visible;
                }
            }

            return false;
        }
        private bool SaveLayout()
        {
            return SaveLayout(true);
        }

        /// <summary>
        /// Captures the state the same way SaveScenario does, but persists it through
        /// ScenarioHelper.SaveLayout with the current user and MenuID. Unlike SaveScenario, it
        /// catches no exceptions, and a failure shows the general save-failed text.
        /// </summary>
        private bool SaveLayout(bool showMessage)
        {
            //获得场景的解耦器
            DockingManager scenarioDockingManager = ((EditorScenarioContainer)this.ScenarioContainer).DockMgr;

            if (scenarioDockingManager != null)
            {
                ScenarioEntity.ViewState = RegetPrivateScenarioViewState();
                ScenarioEntity.Layout = RegetPrivateScenarioLayout(scenarioDockingManager);

                //场景的layout保存成场景对应的个人层数样式
                bool ret = ScenarioHelper.SaveLayout(ScenarioEntity, ScenarioMiner.UserID, MenuID);

                //这里弹出保存成功的提示
                if (showMessage)
                {
                    if (ret)
                    {
                        MessageBox.Show(SR.GetString("menu.savePrivateLayout.sucessfully"), SR.GetString("menu.CustomizationLayoutCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(SR.GetString("s.tasksavefailed"), SR.GetString("menu.CustomizationLayoutCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                return ret;
            }

            return false;
        }

        /// <summary>
        /// Only DocAuditComplete messages are intercepted: if the scenario manager reports that it
        /// published one, false is returned. Every other message, and an audit message that was not
        /// published, returns true; what that means for delivery is decided by the base class.
        /// </summary>
        protected override bool FilterMessage(IMessage message)
        {
            if (message.Type == "DocAuditComplete")
            {
                if (ScenarioManager.Instance.PublishMessage(message))
                    return false;
            }

            return true;

        }

        #endregion

        #region 内部方法


        /// <summary>
        /// Builds one docking Content around a new ViewPane, using the view's text as its title and
        /// the given icon index. UniqueName, Tag and the pane's ViewContent link content and view
        /// in both directions, which ContainsThisContent, IsViewVisible,
        /// RegetPrivateScenarioViewState and viewPane_ParentChanged rely on. Any failure is logged
        /// and gives null, which ShowAsDockingContents skips.
        /// </summary>
        internal Content CreateViewContentByViewPart(ViewPart viewPart, IScenario scenario,
                                                           DockingManager dockingManager, ref int logIndex, int imageIndex, ImageList imageList)
        {
            try
            {
                ViewPane viewPane = ScenarioManager.CreateViewPane(viewPart, scenario);
                Content content = new Content(dockingManager, viewPane, viewPart.Text, new List<System.Drawing.Image>(), imageIndex);
                content.UniqueName = viewPart.InstanceID;
                content.Tag = viewPart;
                content.CaptionBar = true;
                // 设置显示的缺省值
                content.DisplaySize = new System.Drawing.Size(200, 200);
                viewPane.ViewContent = content;
                // Each created pane reports its re-parenting during docking and floating to this
                // scenario.
                viewPane.ParentChanged += new EventHandler(viewPane_ParentChanged);

                return content;
            }
            catch
            {
                DBG.DbgTrace("In ScenarioManager.CreateViewContentByViewPart: 创建【{0}】场景的【{1}】视图失败。",
                    scenario != null ? scenario.Name : string.Empty, viewPart != null ? viewPart.Text : string.Empty);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Always true for this scenario type.
        /// </summary>
        public override bool IsHaveToolStrip
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Closes each child of EditorContainer whose exact type is Form and disposes every child;
        /// instances of Form subclasses fail the exact-type check and are disposed without a Close
        /// call. EditorParts is then cleared, the remaining controls are disposed, and each
        /// container is disposed before base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            foreach (Control c in ScenarioContainer.EditorContainer.Controls)
            {
                if(c.GetType()==typeof(Form))
                   (c as Form).Close();
                c.Dispose();
            }
            EditorParts.Clear();
            int count = ScenarioContainer.EditorContainer.Controls.Count;
            // Iterating from the last index down keeps the indexes valid, because disposing a
            // control removes it from its parent's Controls.
            for (int i = count - 1; i >= 0; i--)
            {
                Control c = ScenarioContainer.EditorContainer.Controls[i];
                c.Dispose();
            }
            ScenarioContainer.EditorContainer.Controls.Clear();
            ScenarioContainer.EditorContainer.Dispose();
            int containerCount = ScenarioContainer.ContainerControl.Controls.Count;
            for (int i = containerCount - 1; i >= 0; i--)
            {
                Control c = ScenarioContainer.ContainerControl.Controls[i];
                c.Dispose();
            }
            ScenarioContainer.ContainerControl.Controls.Clear();
            ScenarioContainer.ContainerControl.Dispose();
            ScenarioContainer.Dispose();
            base.Dispose();
        }
    }

}
