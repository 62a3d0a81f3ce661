/*
 * Shows one settings panel at a time in pnlMain, chosen by tab headers built down the left side
 * when the view loads. Load writes the common config, builds the tabs, clears
 * GloableVariables.isFirst, loads GloableVariables.ConfigDom from the Spus config file and opens
 * the server panel. Each panel is created on first use and kept in its field, so values typed into
 * it survive tab switches. Saving asks each created panel to accept its values and stops at the
 * first that refuses, switching to it; then it writes ConfigDom and the common config and resets
 * the shared Start.timerInterval. Closing offers to save only if a created panel reports changes,
 * then drops every cached panel and resets the global flags.
 */
using LeftTabHeader = ServiceDesktop.Controls.LeftTabHeader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.InfoCollectorLib;
using UFIDA.SolroVan.UserControls;
using UFIDA.SolroVan.TaskManage;
using System.Xml;
using ServiceDesktop.Infrastructure.Plugins;

namespace UFIDA.SolroVan
{
    public class SettingForm : PluginView
    {
        private ServiceDesktop.Controls.SimpleButton btOK;
        public System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.HelpProvider spusHelp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picVerticalLine;
        private System.Windows.Forms.Panel mainPanel;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Panel caches: null means the panel has not been opened since the view last loaded or
        /// closed; ExitNoSave sets all of them back to null.
        /// </summary>
        private CtrlUpdateSetting ctrlUpdateSetting = null;
        private CtrlNetSetting ctrlNetSetting = null;
        private CtrlSubSetting ctrlSubSetting = null;
        private CtrlBaseSetting ctrlBaseSetting = null;
        private CtrlLogView ctrlLogView = null;
        private System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        private Icon myIcon = null;

        public SettingForm()
        {
            try
            {
                // Errors are shown rather than rethrown, so a form still comes back even if layout
                // setup failed part way.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化配置窗体过程中出现异常，请重新启动服务！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Disposal errors are also shown in a message box and swallowed, not rethrown.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                MessageBox.Show("关闭配置窗体过程中出现异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.spusHelp = new System.Windows.Forms.HelpProvider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picVerticalLine = new System.Windows.Forms.PictureBox();
            this.btOK = new ServiceDesktop.Controls.SimpleButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalLine)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            this.spusHelp.SetShowHelp(this.pnlMain, ((bool)(resources.GetObject("pnlMain.ShowHelp"))));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.Controls.Add(this.picVerticalLine);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.spusHelp.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // picVerticalLine
            // 
            this.picVerticalLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            resources.ApplyResources(this.picVerticalLine, "picVerticalLine");
            this.picVerticalLine.Name = "picVerticalLine";
            this.spusHelp.SetShowHelp(this.picVerticalLine, ((bool)(resources.GetObject("picVerticalLine.ShowHelp"))));
            this.picVerticalLine.TabStop = false;
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Name = "btOK";
            this.spusHelp.SetShowHelp(this.btOK, ((bool)(resources.GetObject("btOK.ShowHelp"))));
            this.btOK.Texts = "保存";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btOK);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Controls.Add(this.pnlMain);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // SettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mainPanel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spusHelp.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.spusHelp.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "SettingForm";
            this.spusHelp.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.SetingForm_Load);
            this.Click += new System.EventHandler(this.SettingForm_Click);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalLine)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Layout of the three containers is suspended so the tab headers and the first panel are
        /// added in one pass; the finally block resumes it even when a step throws.
        /// </summary>
        private void SetingForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.panel1.SuspendLayout();
                this.pnlMain.SuspendLayout();
                this.SuspendLayout();

                ConfigFiles.SaveCommonConfig();

                InitOutlookToolBar();
                LogManager.WriteLogFile("启用  SetingForm_Load");

                // Must be cleared before any panel is shown, because Item1_1_Click and
                // Item1_31_Click do nothing while isFirst is true.
                GloableVariables.isFirst = false;
                spusHelp.HelpNamespace = Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\Spus.chm";
                // A new document replaces any earlier one, and it is filled only after
                // SetDefaultSubInfoInTask has run.
                GloableVariables.ConfigDom = new XmlDocument();

                SetDefaultSub defaultObj = new SetDefaultSub();
                defaultObj.SetDefaultSubInfoInTask();

                GloableVariables.ConfigDom.Load(ConfigFiles.SpusConfig);
                // Opens the server panel, which is also the first header, the one
                // InitOutlookToolBar marks as selected.
                Item1_2_Click();
                // Set only when every step above succeeded; after an exception the flag keeps its
                // old value.
                GloableVariables.isActive = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载配置页面出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                panel1.ResumeLayout(true);
                pnlMain.ResumeLayout(true);
                this.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Stacks the headers down panel1, each starting where the previous one ends, beginning at
        /// y = 10. If each header were 40 pixels high, four tabs would sit at 10, 50, 90 and 130.
        /// The subscription tab is added only when RegHelper.AllowSubscribe is true, so there are
        /// three or four tabs.
        /// </summary>
        private void InitOutlookToolBar()
        {
            try
            {
                int t = 10;

                List<LeftTabHeader> headers = new List<LeftTabHeader>();
                headers.Add(new LeftTabHeader("服务器设置", Properties.Resources.set_server, Item1_2_Click));
                headers.Add(new LeftTabHeader("更新设置", Properties.Resources.set_update, Item1_1_Click));

                if (RegHelper.AllowSubscribe)
                    headers.Add(new LeftTabHeader("补丁订阅", null, Item1_3_Click));
                headers.Add(new LeftTabHeader("下载设置", Properties.Resources.set_download, Item1_4_Click));

                int index = 0;
                foreach (LeftTabHeader header in headers)
                {
                    header.Location = new Point(0, t);
                    header.Title = header.Title;

                    // The action is read once, when the handler is attached, so a later change to
                    // header.Action does not change what this click runs.
                    var action = header.Action;
                    // Clears IsSelected on every other header in panel1 and then runs this tab's
                    // action; the clicked header's own IsSelected is not set here.
                    header.Click += (sender, e) =>
                    {
                        LeftTabHeader currentHeader = (LeftTabHeader)sender;
                        foreach (LeftTabHeader existHeader in this.panel1.Controls.OfType<LeftTabHeader>())
                        {
                            if (existHeader != currentHeader)
                            {
                                existHeader.IsSelected = false;
                            }
                        }
                        action.Invoke();
                    };

                    // The first header is the server tab, which Load opens with Item1_2_Click.
                    if (index == 0)
                        header.IsSelected = true;

                    this.panel1.Controls.Add(header);
                    t += header.Height;
                    index++;
                }

                //把分割线放在最后
                this.panel1.Controls.SetChildIndex(this.picVerticalLine, this.panel1.Controls.Count - 1);
            }
            catch (Exception ex)
            {
                // Wrapped with a prefix and rethrown, so SetingForm_Load reports it in its message
                // box.
                throw new Exception("初始化菜单的过程中出现异常->" + ex.Message);
            }
        }

        /// <summary>
        /// Shows nothing while GloableVariables.isFirst is true. Otherwise it creates the update
        /// panel once and puts it in pnlMain as the only child.
        /// </summary>
        private void Item1_1_Click()
        {
            LogManager.WriteLogFile("Item1_1_Click()");
            try
            {
                if (!GloableVariables.isFirst)
                {
                    if (ctrlUpdateSetting == null)
                    {
                        ctrlUpdateSetting = new CtrlUpdateSetting();
                    }
                    // Removing the previous panel leaves its instance in its field, so adding it
                    // back later shows the values already typed into it.
                    this.pnlMain.Controls.Clear();
                    this.pnlMain.Controls.Add(ctrlUpdateSetting);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same pattern as the other tab actions, but with no isFirst check, so Load can call it
        /// straight away.
        /// </summary>
        private void Item1_2_Click()
        {
            try
            {

                if (ctrlNetSetting == null)
                {
                    LogManager.WriteLogFile("CtrlNetSetting()");
                    ctrlNetSetting = new CtrlNetSetting();
                }
                this.pnlMain.Controls.Clear();
                this.pnlMain.Controls.Add(ctrlNetSetting);
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Item1_3_Click()
        {
            try
            {
                if (ctrlSubSetting == null)
                {
                    ctrlSubSetting = new CtrlSubSetting();
                }
                this.pnlMain.Controls.Clear();
                this.pnlMain.Controls.Add(ctrlSubSetting);
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Item1_4_Click()
        {
            try
            {
                if (ctrlBaseSetting == null)
                {
                    ctrlBaseSetting = new CtrlBaseSetting();
                }
                this.pnlMain.Controls.Clear();
                this.pnlMain.Controls.Add(ctrlBaseSetting);
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same pattern for the log view, also gated by isFirst; no tab header in this view calls
        /// it.
        /// </summary>
        private void Item1_31_Click()
        {
            try
            {
                if (!GloableVariables.isFirst)
                {
                    if (ctrlLogView == null)
                    {
                        ctrlLogView = new CtrlLogView();
                    }
                    this.pnlMain.Controls.Clear();
                    this.pnlMain.Controls.Add(ctrlLogView);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ClikedBlank()
        {
            MessageBox.Show("还没有添加相应的操作界面！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ClickedCalendar()
        {
            MessageBox.Show("还没有添加相应的操作界面！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// When a panel refuses its values, SaveToMemory has already shown the reason and switched
        /// to that panel, so the handler just returns. Nothing is written to disk until every
        /// created panel accepts.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 将设置信息保存到内存
                if (!SaveToMemory())
                {
                    return;
                }
                SaveToDisk();
                MessageBox.Show("保存成功！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Checks panels in the same order as SaveToMemory (update, subscription, server,
        /// download). It passes the first refusal reason back through Msg instead of showing it, so
        /// the close handler can decide what to do.
        /// </summary>
        private bool SaveToMemoryOnExit(out string Msg)
        {
            try
            {
                //　首先设置控件，以便在有异常时容易处理
                if (ctrlUpdateSetting != null)
                {
                    if (!ctrlUpdateSetting.SaveValue(out Msg))
                    {
                        this.Item1_1_Click();
                        return false;
                    }
                }
                if (ctrlSubSetting != null)
                {
                    if (!ctrlSubSetting.SaveValue(out Msg))
                    {
                        this.Item1_3_Click();
                        return false;
                    }
                }
                if (ctrlNetSetting != null)
                {
                    if (!ctrlNetSetting.SaveValue(out Msg))
                    {
                        this.Item1_2_Click();
                        return false;
                    }
                }
                if (ctrlBaseSetting != null)
                {
                    if (!ctrlBaseSetting.SaveValue(out Msg))
                    {
                        this.Item1_4_Click();
                        return false;
                    }
                }
                Msg = "保存成功！";
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("保存的时候出现异常-->" + ex.Message);
            }
        }

        /// <summary>
        /// Panels that were never opened are null and are skipped, so their part of the settings is
        /// left as loaded. Any exception is rethrown carrying only its message and is caught by
        /// btOK_Click.
        /// </summary>
        private bool SaveToMemory()
        {
            try
            {
                string str;
                //　首先设置控件，以便在有异常时容易处理
                if (ctrlUpdateSetting != null)
                {
                    if (!ctrlUpdateSetting.SaveValue(out str))
                    {
                        MessageBox.Show(str, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Item1_1_Click();
                        return false;
                    }
                }
                if (ctrlSubSetting != null)
                {
                    if (!ctrlSubSetting.SaveValue(out str))
                    {
                        MessageBox.Show(str, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Item1_3_Click();
                        return false;
                    }
                }
                if (ctrlNetSetting != null)
                {
                    if (!ctrlNetSetting.SaveValue(out str))
                    {
                        MessageBox.Show(str, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Item1_2_Click();
                        return false;
                    }
                }
                if (ctrlBaseSetting != null)
                {
                    if (!ctrlBaseSetting.SaveValue(out str))
                    {
                        MessageBox.Show(str, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Item1_4_Click();
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes the XML first, then the common config, then recomputes the timer from the saved
        /// task settings.
        /// </summary>
        private void SaveToDisk()
        {
            try
            {
                GloableVariables.ConfigDom.Save(ConfigFiles.SpusConfig);
                ConfigFiles.SaveCommonConfig();
                TaskManager taskManager = new TaskManager();
                int minMinutes = 0;
                taskManager.CalculateRunTime(out minMinutes);
                // A positive result is converted to milliseconds: 30 minutes gives 30 × 60 × 1000
                // = 1,800,000. Zero or below stops the shared timer.
                if (minMinutes > 0)
                {
                    Start.timerInterval.Interval = minMinutes * 60 * 1000;
                    Start.timerInterval.Start();
                }
                else
                {
                    Start.timerInterval.Stop();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same Spus.chm path beside the assembly that Load gives to spusHelp.
                Help.ShowHelp(this, Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\Spus.chm");
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载帮助文档失败！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The plugin host's close request goes through the same handler as a normal form close, so
        /// e.Cancel can keep the view open.
        /// </summary>
        public override void OnClosing(CancelEventArgs args)
        {
            SettingForm_Closing(this, args);
        }

        private void SettingForm_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                string str;
                // The result of this first pass is discarded. The Yes branch runs it again and
                // acts on a refusal there.
                this.SaveToMemoryOnExit(out str);
                bool flag = false;
                flag = this.NeedToSave();
                if (flag)
                {
                    switch (MessageBox.Show("退出前保存您的设置吗？", "自动更新客户端", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                string Msg = "";
                                // On a refusal the close is cancelled and the refusing panel stays
                                // in view.
                                if (!this.SaveToMemoryOnExit(out Msg))
                                {
                                    MessageBox.Show(Msg, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.Cancel = true;
                                    return;
                                }
                                this.SaveToDisk();
                                MessageBox.Show("保存成功！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.ExitNoSave();
                                break;
                            }
                        case DialogResult.No:
                            // Leaves without writing anything; the values still held by the panels
                            // are dropped.
                            this.ExitNoSave();
                            break;
                        case DialogResult.Cancel:
                            {
                                // Keeps the view and all cached panels as they are.
                                e.Cancel = true;
                                break;
                            }
                    }
                }
                else
                    this.ExitNoSave();
            }
            catch (Exception ex)
            {
                // After an exception the close goes ahead unless e.Cancel was already set.
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns true for the first created panel that reports a change (subscription, update,
        /// download, then server). Panels never opened count as unchanged.
        /// </summary>
        private bool NeedToSave()
        {
            try
            {
                if (ctrlSubSetting != null)
                {
                    if (ctrlSubSetting.HasChanged())
                        return true;
                }
                if (ctrlUpdateSetting != null)
                {
                    if (ctrlUpdateSetting.HasChanged())
                        return true;
                }
                if (ctrlBaseSetting != null)
                {
                    if (ctrlBaseSetting.HasChanged())
                        return true;
                }
                if (ctrlNetSetting != null)
                {
                    if (ctrlNetSetting.HasChanged())
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void ExitNoSave()
        {
            try
            {
                // With isFirst true again, the update and log panels stay hidden until the next
                // Load clears it.
                GloableVariables.isActive = false;
                GloableVariables.isFirst = true;
                // Moves the view down to y = 1000 rather than hiding it.
                this.Top = 1000;
                //释放控件资源
                ctrlBaseSetting = null;
                ctrlLogView = null;
                ctrlUpdateSetting = null;
                ctrlSubSetting = null;
                ctrlNetSetting = null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// A click on the form's own surface calls ShrinkShow on the subscription panel, if that
        /// panel has been created.
        /// </summary>
        private void SettingForm_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctrlSubSetting != null)
                {
                    ctrlSubSetting.ShrinkShow();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



    }
}
