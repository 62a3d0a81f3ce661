/*
 * Shows the downloaded but not yet installed patches listed in an XML info document, lets the user
 * check them, and installs, deletes or shows details for them. On Load, LoadSpInfo fetches the
 * document, keeps it in SpXmlInfo and fills gridPackList with one FileData row per SpInfo element.
 * A FileSystemWatcher on the info file then restarts a two-second timer, whose Elapsed handler
 * reloads the list on the UI thread. Checking a row goes through gridPackList_ItemCheck, which may
 * first gate the change on a validity-period check in Start, then uses TreatRely or
 * TreatRelyUnChecked to carry the change along the relysp dependencies, with NeedTreateRely
 * stopping re-entry. Clicking a row hides every other control behind the DetailSp panel, and the
 * panel's Return event brings them back.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using UFIDA.SolroVan.Controls;
using System.Collections.Generic;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.TriStateTreeView;
using UFIDA.SolroVan.UserControls;
using UFIDA.SolroVan.SearchAndDownSpLib;
using ServiceDesktop.Controls;


namespace UFIDA.SolroVan
{
    /// <summary>
    /// User control for the downloaded-patch list; SpXmlInfo, the grid rows and the check flags
    /// below must stay in step, so only LoadSpInfo should refill the grid.
    /// </summary>
    public class CtrlDownloadList : UserControl
    {
        public static bool IsAgree = false;
        /// <summary>
        /// Static, so it is shared by every instance for the life of the process; once a check-all
        /// has passed the period check, later check-all items skip that call.
        /// </summary>
        public static bool bIsOkvalidPeriodStartDownloadList = false;
        /// <summary>
        /// Created in BeginWatchSpusSpInfo, so it is null until Load has run; install and delete
        /// null-check it before toggling EnableRaisingEvents.
        /// </summary>
        private FileSystemWatcher _fileWatcher;
        /// <summary>
        /// Debounce timer for _fileWatcher: it is started only by _fsw_Changed and stopped by its
        /// own Elapsed handler.
        /// </summary>
        private System.Timers.Timer _fileWatchTimer;
        private SimpleButton btnSetUp;
        private SimpleButton btnDel;
        private UFIDA.SolroVan.UserControls.FileGrid gridPackList;
        private System.Windows.Forms.Label lblWarning;
        private SectionTitle sectionTitle1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Detail panel that shares this control's area and is swapped in by ShowSpMessage and out
        /// by _detailSp_Return.
        /// </summary>
        DetailSp _detailSp;
        public CtrlDownloadList()
        {
            InitializeComponent();
            // Reading Handle forces the native window to be created now, which Control.Invoke in
            // _fileWatchTimer_Elapsed needs before it can marshal to the UI thread.
            IntPtr cx = this.Handle;
            _detailSp = new DetailSp();
            _detailSp.Visible = false;
            this.Controls.Add(_detailSp);
            _detailSp.Return += new EventHandler(_detailSp_Return);

            // The first argument of each column matches a FileData member that GetFileData fills
            // (Name, Product, Version, Rely, IssueTime); the header text and width follow.
            var colums = new List<MyColumn>();
            colums.Add(new MyColumn("Name", "补丁名称", DataGridViewAutoSizeColumnMode.AllCells));
            colums.Add(new MyColumn("Product", "对应产品", 60, DataGridViewAutoSizeColumnMode.NotSet));
            colums.Add(new MyColumn("Version", "版本号", 50, DataGridViewAutoSizeColumnMode.NotSet));
            colums.Add(new MyColumn("Rely", "依赖补丁", 204, DataGridViewAutoSizeColumnMode.NotSet));
            colums.Add(new MyColumn("IssueTime", "发布时间", DataGridViewAutoSizeColumnMode.Fill));

            gridPackList.AddColumns(colums);
        }

        /// <summary>
        /// Undoes ShowSpMessage: hides the detail panel and shows every sibling, with layout
        /// suspended so the controls are laid out once rather than once per change.
        /// </summary>
        void _detailSp_Return(object sender, EventArgs e)
        {
            this.SuspendLayout();
            _detailSp.Visible = false;
            // Every sibling becomes visible, including any that was hidden before the detail panel
            // opened.
            foreach (var item in this.Controls.OfType<Control>())
            {
                if (item != _detailSp)
                {
                    item.Visible = true;
                }
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 重写的Dispose方法,用于释放托管和非托管资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// True only between CheckAllStateChanging and CheckAllStateChanged; gridPackList_ItemCheck
        /// uses it to take the branch for check-all passes.
        /// </summary>
        private bool bNotNeetTips = false;

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDel = new ServiceDesktop.Controls.SimpleButton();
            this.btnSetUp = new ServiceDesktop.Controls.SimpleButton();
            this.lblWarning = new System.Windows.Forms.Label();
            this.sectionTitle1 = new UFIDA.SolroVan.Controls.SectionTitle();
            this.gridPackList = new UFIDA.SolroVan.UserControls.FileGrid();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDel.Location = new System.Drawing.Point(625, 37);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(68, 23);
            this.btnDel.TabIndex = 17;
            this.btnDel.Texts = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSetUp
            // 
            this.btnSetUp.BackColor = System.Drawing.Color.Transparent;
            this.btnSetUp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnSetUp.Location = new System.Drawing.Point(546, 37);
            this.btnSetUp.Name = "btnSetUp";
            this.btnSetUp.Size = new System.Drawing.Size(68, 23);
            this.btnSetUp.TabIndex = 16;
            this.btnSetUp.Texts = "安装";
            this.btnSetUp.Click += new System.EventHandler(this.btnSetUp_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(27, 41);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(356, 17);
            this.lblWarning.TabIndex = 20;
            this.lblWarning.Text = "请注意：如果有产品进行了二次开发，请谨慎更新该产品的补丁！";
            // 
            // sectionTitle1
            // 
            this.sectionTitle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sectionTitle1.Location = new System.Drawing.Point(0, 0);
            this.sectionTitle1.Name = "sectionTitle1";
            this.sectionTitle1.Size = new System.Drawing.Size(708, 26);
            this.sectionTitle1.TabIndex = 21;
            this.sectionTitle1.Texts = "已下载未安装的补丁";
            // 
            // gridPackList
            // 
            this.gridPackList.Font = new System.Drawing.Font("宋体", 9F);
            this.gridPackList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.gridPackList.Location = new System.Drawing.Point(10, 66);
            this.gridPackList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridPackList.Name = "gridPackList";
            this.gridPackList.SelectedIndex = -1;
            this.gridPackList.Size = new System.Drawing.Size(683, 433);
            this.gridPackList.TabIndex = 19;
            this.gridPackList.SelectionChanged += new System.EventHandler(this.gridPackList_SelectionChanged);
            this.gridPackList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPackList_CellClick);
            this.gridPackList.CheckAllStateChanging += new System.EventHandler(this.gridPackList_CheckAllStateChanging);
            this.gridPackList.CheckAllStateChanged += new System.EventHandler(this.gridPackList_CheckAllStateChanged);
            this.gridPackList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.gridPackList_ItemCheck);
            // 
            // CtrlDownloadList
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sectionTitle1);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.gridPackList);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnSetUp);
            this.Name = "CtrlDownloadList";
            this.Size = new System.Drawing.Size(708, 502);
            this.Load += new System.EventHandler(this.CtrlDownloadList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        bool bIsAllSelect = false;


        private XmlDocument _SpXmlInfo = null;
        /// <summary>
        /// Holds the document from the last successful LoadSpInfo; TreatRely, GetSelectFileInfo,
        /// GetFileData and btnDel_Click dereference it, so they assume a document has been found.
        /// </summary>
        private XmlDocument SpXmlInfo
        {
            get { return _SpXmlInfo; }
            set { _SpXmlInfo = value; }
        }

        /// <summary>
        /// showMessage picks how results are reported: message boxes for user-driven loads, the log
        /// file for the timer-driven reload that passes false.
        /// </summary>
        public void LoadSpInfo(bool showMessage = true)
        {
            try
            {
                PackDownloadInfo p = new PackDownloadInfo();
                //读取xml文件获取已下载补丁文件信息
                XmlDocument SpXmlInfo = p.GetDownSpXmlInfo();

                //若未找到，代表当前没有已下载的补丁文件
                if (SpXmlInfo == null)
                {
                    // On a null document the grid is emptied, but SpXmlInfo keeps whatever
                    // document the previous load stored.
                    if (showMessage)
                        MessageBox.Show("未找到已下载的补丁！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gridPackList.Items.Clear();
                    return;
                }
                // The local variable of the same name shadows the property, so "this." is needed
                // to store the document.
                this.SpXmlInfo = SpXmlInfo;
                //若找到则读取该补丁文件获取所需信息
                XmlNode Node = SpXmlInfo.SelectSingleNode("SpList");
                // An SpList with no children empties the grid and returns without changing the
                // buttons' Enabled state.
                if (Node.ChildNodes.Count < 1)
                {
                    gridPackList.Items.Clear();
                    return;
                }
                // Clearing before the loop makes a reload replace the rows instead of appending
                // duplicates.
                gridPackList.Items.Clear();
                string StrSpName;
                XmlNode SpNode;
                foreach (XmlNode tmp in Node.ChildNodes)
                {
                    // Every child must carry an spname attribute; the trimmed name becomes the key
                    // later XPath lookups use to find this element again.
                    StrSpName = (tmp.Attributes["spname"].Value).Trim();

                    // The out node is not needed here; GetFileData only fills the row's visible
                    // fields from it.
                    gridPackList.Items.Add(GetFileData(StrSpName, out SpNode));

                }
                // At least one row was added, because the child count was checked above, so index
                // 0 exists.
                gridPackList.SelectedIndex = 0;
                gridPackList.Enabled = true;
                btnSetUp.Enabled = true;
                btnDel.Enabled = true;
            }
            catch (Exception ex)
            {
                // The timer path logs instead of showing a box, so background reloads never raise
                // dialogs.
                if (showMessage)
                    MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    LogManager.WriteLogFile(ex, true);
            }
        }

        //是否处理依赖补丁
        bool NeedTreateRely = true;

        /// <summary>
        /// 处理依赖补丁选中方法
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isChecked"></param>
        private void TreatRely(int index, bool isChecked)
        {
            //先获取选中的补丁名称
            string StrSpName = gridPackList.Items[index].ToString();
            //根据补丁名称获取补丁信息
            XmlNode SpNode = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + StrSpName + "']");
            //获取该补丁的依赖补丁信息
            string relySp = SpNode.Attributes.GetNamedItem("relysp").Value.Trim();
            //如果依赖补丁不为空
            if (relySp.Length > 0)
            {
                // relysp lists dependency names separated by '|'; for example "A|B" yields "A" and
                // "B".
                string[] RelySpList = relySp.Split('|');
                foreach (string tmp in RelySpList)
                {
                    // Each dependency is matched against every grid row, trimmed and
                    // case-insensitive, and a match recurses so that dependencies of dependencies
                    // are checked too. Example: A relies on B and B relies on C; checking A checks
                    // C first, then B, then A.
                    for (int i = 0; i < gridPackList.Items.Count; i++)
                    {
                        if (gridPackList.Items[i].ToString().Trim().ToUpper() == tmp.Trim().ToUpper())
                        {
                            TreatRely(i, isChecked);
                        }
                    }
                }

            }
            // The item itself is set after its dependencies. SetItemChecked raises ItemCheck
            // again, and the caller has cleared NeedTreateRely so that nested call only applies
            // the change; the callers here always pass true for isChecked.
            gridPackList.SetItemChecked(index, isChecked);
        }

        /// <summary>
        /// 处理依赖补丁取消选中方法
        /// </summary>
        /// <param name="index"></param>
        private void TreatRelyUnChecked(int index)
        {
            // Mirror of TreatRely: before unchecking this patch, it unchecks every checked patch
            // whose relysp names it.
            string StrSpName = gridPackList.Items[index].ToString();
            // Example: B relies on A and C relies on B; unchecking A recurses to B, which recurses
            // to C, so C is unchecked first, then B, then A.
            for (int i = 0; i < gridPackList.Items.Count; i++)
            {
                // Skipping unchecked rows limits the walk to dependents that are still checked,
                // and rows unchecked earlier in the recursion are not visited again.
                if (!gridPackList.GetItemChecked(i)) continue;
                var item = (gridPackList.Items[i].ToString()).Trim();
                if (item.ToUpper() != StrSpName.ToUpper())
                {
                    XmlNode SpCheckedNode = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + item + "']");
                    string relysps = SpCheckedNode.Attributes["relysp"].Value.Trim();
                    if (relysps.Split('|').Any(r => r.Trim().ToUpper() == StrSpName.Trim().ToUpper()))
                    {
                        TreatRelyUnChecked(i);
                    }
                }
            }
            // Applied last, after every dependent has been released.
            gridPackList.SetItemChecked(index, false);
        }

        /// <summary>
        /// Builds the DownFileInfo list for the installer from the checked rows: special-module
        /// patches are always taken, and the others only when the validity-period check passes.
        /// </summary>
        private ArrayList GetSelectFileInfo()
        {
            ArrayList fileInfos = new ArrayList();
            string StrSpName;
            bool isSpecialCloudSp = false;
            List<string> moNameList = SpecialDealListForCloud();
            string moduleName;
           
            // CheckedItems is read here, after any ItemCheck rejections have already unchecked
            // rows.
            foreach (object sp in gridPackList.CheckedItems)
            {
                StrSpName = sp.ToString().Trim();
                var cloudItem = StrSpName;
                isSpecialCloudSp = false;
                foreach (string item in moNameList)
                {
                    // The module is the text after the last '-', for example "X-UDH-EIS" gives
                    // "EIS"; a name without '-' gives LastIndexOf -1, so the whole name is used.
                    moduleName = cloudItem.Substring(cloudItem.LastIndexOf("-") + 1);
                    // The list entries are uppercase, so only the suffix needs ToUpper for a
                    // case-insensitive match.
                    if (moduleName.ToUpper().Equals(item))
                    {
                        isSpecialCloudSp = true;//cloud产品线补丁类型与普通类型补丁类型显示提示不同
                        break;
                    }
                    else
                    {
                        isSpecialCloudSp = false;
                    }
                }

                if (isSpecialCloudSp)
                {
                    XmlNode spNode = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + StrSpName + "']");
                    var FileName = spNode.Attributes["FileName"].Value.Trim();
                    var StrSpUrl = spNode.Attributes["spurl"].Value.Trim();
                    // The whole SpInfo element is passed on as XML, so the installer receives
                    // every attribute, not just the file name and URL.
                    var spConfg = spNode.OuterXml;
                    UFIDA.SolroVan.SearchAndDownSpLib.DownFileInfo fileInfo
                         = new UFIDA.SolroVan.SearchAndDownSpLib.DownFileInfo(StrSpName, FileName, StrSpUrl, spConfg);
                    fileInfos.Add(fileInfo);
                }
                else
                {
                    //session可用日期大于两个月下载相应补丁
                    if (Start.bIsOkvalidPeriodStart || Start.IsOkValidPeriod(true, gridPackList) == 2)
                    {
                        // Caching the pass in the static flag means the period check runs at most
                        // once until something resets it.
                        Start.bIsOkvalidPeriodStart = true;
                        XmlNode spNode = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + StrSpName + "']");
                        var FileName = spNode.Attributes["FileName"].Value.Trim();
                        var StrSpUrl = spNode.Attributes["spurl"].Value.Trim();
                        var spConfg = spNode.OuterXml;

                        UFIDA.SolroVan.SearchAndDownSpLib.DownFileInfo fileInfo
                             = new UFIDA.SolroVan.SearchAndDownSpLib.DownFileInfo(StrSpName, FileName, StrSpUrl, spConfg);
                        fileInfos.Add(fileInfo);
                    }
                }
            }
            return fileInfos;
        }

        /// <summary>
        /// cloud产品线 特殊处理补丁模块名称EIS,GS,INTERFACECHANGEFILES等
        /// </summary>
        /// <returns></returns>
        static List<string> _sSpecialDealForCloud = null;

        /// <summary>
        /// Fills the static list on the first call and returns the same instance afterwards;
        /// callers only read it.
        /// </summary>
        private static List<string> SpecialDealListForCloud()
        {
            if (_sSpecialDealForCloud == null) _sSpecialDealForCloud = new List<string>();
            if (_sSpecialDealForCloud.Count > 0) return _sSpecialDealForCloud;

            // All entries must stay uppercase because callers compare them against ToUpper() of
            // the name suffix.
            _sSpecialDealForCloud.Add("EIS");//公共  单据模块 页面更新
            _sSpecialDealForCloud.Add("EB");//服务器更新
            _sSpecialDealForCloud.Add("SA");  //这三个模块及BASE模块，是电子工具使用在修改补丁时需要更新的模块           
            _sSpecialDealForCloud.Add("AR");
            _sSpecialDealForCloud.Add("AP");

            _sSpecialDealForCloud.Add("FS");
            _sSpecialDealForCloud.Add("VM");
            _sSpecialDealForCloud.Add("BA");
            _sSpecialDealForCloud.Add("MA");

            _sSpecialDealForCloud.Add("UDH");
            _sSpecialDealForCloud.Add("INTERFACECHANGEFILES");

            return _sSpecialDealForCloud;
        }

        /// <summary>
        /// The first load runs before the watcher exists, so its messages come from a user-visible
        /// load and not from a file change.
        /// </summary>
        private void CtrlDownloadList_Load(object sender, EventArgs e)
        {
            LoadSpInfo(true);

            BeginWatchSpusSpInfo();
        }

        /// <summary>
        ///  监控下载补丁信息文件
        /// </summary>
        private void BeginWatchSpusSpInfo()
        {
            // Any failure here is only logged, leaving the control without automatic reloads but
            // still usable.
            try
            {
                //创建文件监控的对象
                _fileWatcher = new FileSystemWatcher();
                //设置监控文件的目录
                _fileWatcher.Path = ConfigFiles.FolderPath;
                //设置监控文件的名称
                _fileWatcher.Filter = "SpusSpInfo.xml";
                //启用监控
                _fileWatcher.EnableRaisingEvents = true;
                //添加发生文件更改事件的委托
                _fileWatcher.Changed += new FileSystemEventHandler(_fsw_Changed);

                //为了避免频繁触发加载xml文件(SpusAdmin程序会频繁保存下载补丁信息文件)
                //这里加载xml的事件委托由定时器触发，定时器间隔2秒
                _fileWatchTimer = new System.Timers.Timer();
                // 2000 ms is the quiet period a burst of file changes must end with before a
                // reload; the timer is not started here.
                _fileWatchTimer.Interval = 2000;
                _fileWatchTimer.Elapsed += new System.Timers.ElapsedEventHandler(_fileWatchTimer_Elapsed);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
            }
        }

        /// <summary>
        /// 文件监控定时器事件(主要用来重新加载xml文件)
        /// </summary>
        private void _fileWatchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread and the timer auto-resets, so it is stopped
            // first to give one reload per burst.
            try
            {
                this._fileWatchTimer.Stop();
                // Invoke moves LoadSpInfo onto the UI thread, which owns the grid, and passes
                // false so errors are logged rather than shown.
                this.Invoke(new Action(() => { LoadSpInfo(false); }));
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
            }
        }

        /// <summary>
        /// 下载补丁信息文件改变事件
        /// </summary>
        private void _fsw_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                // Stop then Start restarts the countdown, so changes at t=0 s, 1.5 s and 3 s
                // produce a single reload at 5 s.
                this._fileWatchTimer.Stop();
                this._fileWatchTimer.Start();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
            }
        }

        /// <summary>
        /// 全部选上或不选按钮状态改变事件
        /// </summary>
        private void gridPackList_CheckAllStateChanging(object sender, EventArgs e)
        {
            // Each item changed by a check-all then skips dependency propagation and takes the
            // no-tips branch of gridPackList_ItemCheck.
            NeedTreateRely = false;
            bNotNeetTips = true;
        }

        /// <summary>
        /// 全部选上或不选按钮状态改变完成
        /// </summary>
        private void gridPackList_CheckAllStateChanged(object sender, EventArgs e)
        {
            // Restores normal per-item handling once the check-all is done.
            NeedTreateRely = true;
            bNotNeetTips = false;
        }

        /// <summary>
        /// 全选按钮
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                bIsAllSelect = true;
                // Every row is being checked anyway, so dependency propagation is switched off to
                // avoid repeated recursive walks.
                NeedTreateRely = false;
                for (int i = 0; i < gridPackList.Items.Count; i++)
                {
                    gridPackList.SetItemChecked(i, true);//补丁列表被选择时触发控件事件处理
                }
                NeedTreateRely = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 全不选按钮
        /// </summary>
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as select-all: every row is being unchecked, so propagation is not needed.
                NeedTreateRely = false;
                for (int i = 0; i < gridPackList.Items.Count; i++)
                {
                    gridPackList.SetItemChecked(i, false);
                }
                NeedTreateRely = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gridPackList_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fires before the check state changes: e.CurrentValue is the old state, and setting
        /// e.NewValue overrides the change.
        /// </summary>
        private void gridPackList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string StrSpName = gridPackList.Items[e.Index].ToString();//获取补丁列表项项名称与索引
            bool isSpecialCloudSp = false;
            List<string> moNameList = SpecialDealListForCloud();
            foreach (string item in moNameList)//当补丁信息UDH-EIS时对应含有的cloud集团产品线补丁
            {
                // Same suffix rule as in GetSelectFileInfo; the special-module modules skip the
                // period checks below.
                var moduleName = StrSpName.Substring(StrSpName.LastIndexOf("-") + 1);
                if (moduleName.ToUpper().Equals(item))
                {
                    isSpecialCloudSp = true;//cloud产品线补丁单独处理
                    break;
                }
                else
                {
                    isSpecialCloudSp = false;
                }
            }
            if (isSpecialCloudSp)
            {
                // Propagation raises this handler again for each row it touches; clearing
                // NeedTreateRely first makes those nested calls apply only their own change.
                if (NeedTreateRely)
                {
                    try
                    {
                        NeedTreateRely = false;
                        // An old state of Unchecked means the user is checking the row, so
                        // dependencies are checked; otherwise dependents are released.
                        if (e.CurrentValue == CheckState.Unchecked)
                        {
                            TreatRely(e.Index, true);
                        }
                        else
                        {
                            TreatRelyUnChecked(e.Index);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // Reset in finally so an exception during propagation does not leave
                        // propagation off for later clicks.
                        NeedTreateRely = true;
                    }
                }
            }
            else
            {
                // Check-all pass: the period check is made without tips, and a failure rejects
                // this and every later item.
                if (bNotNeetTips)
                {
                    //session可用日期还差3天后期下载相应补丁
                    if (Start.bIsOkvalidPeriodStartNoSps)
                    {
                        // After a failure has been recorded, each remaining item is forced
                        // unchecked without calling the check again.
                        e.NewValue = CheckState.Unchecked;
                        gridPackList.Items[e.Index].IsChecked = false;
                    }
                    else
                    {
                        // Either cached flag skips the call; otherwise the no-tips check decides.
                        if (Start.bIsOkvalidPeriodStart || CtrlDownloadList.bIsOkvalidPeriodStartDownloadList
                            || Start.IsOkValidPeriodForCloudNoTips(false, gridPackList))
                        {
                            Start.bIsOkvalidPeriodStart = true;
                            CtrlDownloadList.bIsOkvalidPeriodStartDownloadList = true;
                            // CheckAllStateChanging clears NeedTreateRely when it sets
                            // bNotNeetTips, so during a check-all this block is skipped and each
                            // row changes alone.
                            if (NeedTreateRely)
                            {
                                try
                                {
                                    NeedTreateRely = false;
                                    if (e.CurrentValue == CheckState.Unchecked)
                                    {
                                        TreatRely(e.Index, true);
                                    }
                                    else
                                    {
                                        TreatRelyUnChecked(e.Index);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                finally
                                {
                                    NeedTreateRely = true;
                                }
                            }
                        }
                        else
                        {
                            // The first failure is recorded in Start, so the rest of this pass
                            // rejects items without checking again.
                            Start.bIsOkvalidPeriodStartNoSps = true;
                            e.NewValue = CheckState.Unchecked;
                            gridPackList.Items[e.Index].IsChecked = false;
                        }
                    }
                }
                else
                {
                    //session可用日期还差2个月后期下载相应补丁
                    if (Start.bIsOkvalidPeriodStart || Start.IsOkValidPeriodForCloud(false, gridPackList))
                    {
                        Start.bIsOkvalidPeriodStart = true;
                        if (NeedTreateRely)
                        {
                            try
                            {
                                NeedTreateRely = false;
                                if (e.CurrentValue == CheckState.Unchecked)
                                {
                                    TreatRely(e.Index, true);
                                }
                                else
                                {
                                    TreatRelyUnChecked(e.Index);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            finally
                            {
                                NeedTreateRely = true;
                            }
                        }
                    }
                    else
                    {
                        // Unchecking also lands here when the check fails; forcing Unchecked then
                        // gives the result the user asked for.
                        e.NewValue = CheckState.Unchecked;
                        gridPackList.Items[e.Index].IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 安装按钮
        /// </summary>
        private void btnSetUp_Click(object sender, EventArgs e)
        {
            try
            {
                //判断是否勾选补丁
                if (gridPackList.CheckedItems.Count < 1)
                {
                    MessageBox.Show("请先选择要安装的补丁！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Pausing the watcher keeps the installer's writes to the info file from
                // triggering a reload while the modal dialog runs.
                if (_fileWatcher != null) _fileWatcher.EnableRaisingEvents = false;
                //开始补丁安装
                SetupProgress setupProgress = new SetupProgress() { FileList = GetSelectFileInfo(), DbReboot = false, IsExit = false };
                setupProgress.ShowDialog();

                // Reloads with messages on, so an emptied list tells the user that no downloaded
                // patches remain.
                LoadSpInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit, including the early return above, which had not paused the
                // watcher.
                if (_fileWatcher != null)
                    _fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Any cell click, including one in the check column, opens the details of the selected
        /// row.
        /// </summary>
        private void gridPackList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            OnItemSelected();
        }

        private void clbPackList_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnItemSelected();
        }

        void OnItemSelected()
        {
            try
            {
                //首先获取所选中的补丁文件名称
                string StrSpName = gridPackList.SelectedItem.ToString();
                FileData fileData = null;
                XmlNode SpNode;
                // The same lookup used to build the grid rows also returns the XML element for the
                // extra detail fields.
                fileData = GetFileData(StrSpName, out SpNode);
                if (SpNode == null)
                {
                    // The exception is caught below and shown as an error box, so a row without an
                    // element shows no panel.
                    throw new Exception("没有找到该补丁的描述信息。");
                }
                ShowSpInfo SSI = new ShowSpInfo();
                string StrProduct = SpNode.Attributes["productline"].Value;
                // Only the product value passed to ModulesShow is rewritten; the panel's product
                // row still shows fileData.Product.
                if (StrProduct.ToUpper() == "U8")
                {
                    StrProduct = "v8";
                }
                ShowSpMessage(fileData, SpNode, SSI, StrProduct);
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the detail panel from the grid row and its XML element, then shows it in place of
        /// the list.
        /// </summary>
        void ShowSpMessage(FileData fileData, XmlNode SpNode, ShowSpInfo SSI, string StrProduct)
        {
            this.SuspendLayout();
            
            _detailSp.ClearRows();
            _detailSp.SpName = fileData.Name;
            _detailSp.AddRow("对应产品", fileData.Product);
            //列表赋值
            _detailSp.AddRow("版本号", fileData.Version);

            _detailSp.AddRow("依赖补丁", fileData.Rely);

            _detailSp.AddRow("发布时间", fileData.IssueTime);
            // Each attribute read here must exist on the element; a missing one throws, and
            // OnItemSelected reports it.
            _detailSp.AddRow("安装位置", SSI.SiteShow(SpNode.Attributes["installsite"].Value));
            _detailSp.AddRow("问题号", SpNode.Attributes["problemid"].Value);
            _detailSp.AddRow("语言", SSI.LanguageShow(SpNode.Attributes["lang"].Value));
            _detailSp.AddRow("涉及模块", SSI.ModulesShow(SpNode.Attributes["modules"].Value, StrProduct, fileData.Version));
            _detailSp.AddRow("补丁类型", SSI.SpTypeShow(SpNode.Attributes["sptype"].Value));
            _detailSp.AddRow("安装级别", SSI.InstallSuggestShow(SpNode.Attributes["installtype"].Value));
            _detailSp.AddRow("补丁状态", SSI.SpStateShow(SpNode.Attributes["spstate"].Value));
            _detailSp.AddRow("描述信息", SpNode.Attributes["issuedesc"].Value);

            // Hidden siblings are restored by _detailSp_Return when the panel raises Return.
            foreach (var item in this.Controls.OfType<Control>())
            {
                if (item != _detailSp)
                {
                    item.Visible = false;
                }
            }
            _detailSp.Visible = true;
            this.ResumeLayout();
        }
        /// <summary>
        /// Builds a grid row for one patch name and returns its SpInfo element through SpNode,
        /// which is null when no element matches.
        /// </summary>
        private FileData GetFileData(string StrSpName, out XmlNode SpNode)
        {
            FileData data = new FileData(StrSpName);
            SpNode = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + StrSpName + "']");
            // With no matching element, the row carries only the name, and the caller decides
            // whether that is an error.
            if (SpNode == null) return data;

            // All four attributes must exist on a matched element; a missing one throws to the
            // caller's catch.
            string StrProductline = SpNode.Attributes["productline"].Value;
            string Version = SpNode.Attributes["version"].Value;
            string RelySp = SpNode.Attributes["relysp"].Value;
            string IssueTime = SpNode.Attributes["issuetime"].Value;

            data.Product = StrProductline;
            data.Version = Version;
            data.Rely = RelySp;
            data.IssueTime = IssueTime;
            return data;
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridPackList.CheckedItems.Count == 0)
                {
                    MessageBox.Show("请先选择要删除的补丁！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Only an explicit Yes continues; No or closing the box leaves everything
                // unchanged.
                if (MessageBox.Show("确认删除选定补丁文件？", "自动更新客户端", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                // Paused so this method's own Save does not schedule a second reload through the
                // timer.
                if (_fileWatcher != null) _fileWatcher.EnableRaisingEvents = false;
                // CheckedItems is only read here; the elements are removed from the XML document,
                // not from the grid, so the loop stays valid.
                foreach (object sp in gridPackList.CheckedItems)//获取选中的补丁名称
                {
                    string StrSpName = sp.ToString().Trim();
                    //根据补丁名称获取补丁信息
                    XmlNode SpNode = SpXmlInfo.SelectSingleNode("/SpList/SpInfo[@spname='" + StrSpName + "']");
                    //获取该补丁的文件名称
                    string StrFileName = SpNode.Attributes["FileName"].Value.Trim();
                    //删除该补丁文件
                    File.Delete(StrFileName);
                    //把该补丁项的节点从我们使用的xml中删除
                    SpNode.ParentNode.RemoveChild(SpNode);
                }
                // The document is saved once, after all removals, to the info file path in
                // ConfigFiles.
                SpXmlInfo.Save(ConfigFiles.SpusSpInfo);
                MessageBox.Show("补丁文件删除成功");
                //如果该xml中没有补丁信息，则清空界面
                if (SpXmlInfo.DocumentElement.SelectNodes("/SpList/SpInfo").Count == 0)
                {
                    gridPackList.Items.Clear();
                    btnDel.Enabled = false;
                    btnSetUp.Enabled = false;
                }

                // Rebuilds the grid from the file just saved, so the deleted rows disappear.
                LoadSpInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Re-enabled whether the delete succeeded, failed or was cancelled.
                if (_fileWatcher != null) _fileWatcher.EnableRaisingEvents = true;
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
    }


    /// <summary>
    /// Contract between a check-all CheckBox and the items it controls: the implementer is told of
    /// each item's old and new values through OnItemCheck, which returns a bool, and of state
    /// changes through OnCheckStateChanged.
    /// </summary>
    public interface ICheckAll
    {
        CheckBox CheckAll { get; set; }
        bool OnItemCheck(CheckedItem item, bool currentValue, bool newValue);

        void OnCheckStateChanged(CheckedItem item);
    }
}
