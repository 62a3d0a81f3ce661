/*
 * Shows one file or folder transfer as a row with a name, icon, size, progress bar, speed,
 * remaining time and links to cancel, save, save to the default folder, or continue. Initialize
 * must run before anything that reads the transfer project, because the properties and click
 * handlers dereference it. The owner feeds SetProgress with byte counts, and CheckZeroSpeed
 * replays the last counts so the speed can fall to zero when updates stop. The save links work out
 * a target path and raise BeginSaving, and the cancel link raises FileCanceled; neither link does
 * any file work itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESBasic.Helpers;
using Infragistics.Win.UltraWinProgressBar;
using ESPlus.FileTransceiver;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using System.IO;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common;
using System.Runtime.InteropServices;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.FileTransferControl
{
    /// <summary>
    /// 传输一个文件的控件
    /// </summary>
    public partial class FileTransferItem : UserControl
    {
        #region 私有字段成员

        /// <summary>
        /// Set by Initialize and null until then, so IsSender and the save and cancel handlers
        /// throw NullReferenceException if used earlier.
        /// </summary>
        private TransferingProject _transmittingFileInfo = null;
        /// <summary>
        /// Byte count at the last one-second sample; speed is the growth since this value divided
        /// by the elapsed seconds.
        /// </summary>
        private ulong _lastTransmittedPreSecond = 0;

        #endregion

        #region 属性

        public TransferingProject TransmittingProject
        {
            get
            {
                return _transmittingFileInfo;
            }
        }

        /// <summary>
        /// Switches between continue mode and save mode: true shows the continue link and hides
        /// both save links, false does the reverse. The getter reports only whether the continue
        /// link is visible.
        /// </summary>
        public bool IsContrinueTrans
        {
            get
            {
                return btn_ContinueTrans.Visible;
            }
            set
            {
                btn_ContinueTrans.Visible = value;
                btn_Save.Visible = !value;
                btnSaveDefault.Visible = btn_Save.Visible;
            }
        }


        public bool IsSender
        {
            get
            {
                return _transmittingFileInfo.IsSender;
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 构造
        /// </summary>
        public FileTransferItem()
        {
            InitializeComponent();
            // Empty handlers keep both events non-null, so the click handlers can raise them even
            // when nothing outside has subscribed.
            this.FileCanceled += delegate(FileTransferItem a, string b, bool e)
                                     {
                                     };
            this.BeginSaving += delegate(FileTransferItem a, string b)
                                    {
                                    };
            // Starts in save mode; Initialize then hides the save links for senders.
            IsContrinueTrans = false;
            // The default path is read once here, so the tooltip and SaveDefault keep this copy
            // even if the user setting changes later.
            defaultSavePath = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.UserConfig.DefaultSavePath;
            setToolTip();
        }



        //设置控件的文件信息
        public void Initialize(TransferingProject info)
        {
            _transmittingFileInfo = info;
            if (info.IsSender)
            {
                lbl_FileName.Text = TextResource.SendingFile + _transmittingFileInfo.ProjectName;
            }
            else
            {
                lbl_FileName.Text = TextResource.ReceivingFile + _transmittingFileInfo.ProjectName;
            }
            // The extension is the text after the last dot, for example "a.b.docx" gives "docx"; a
            // name with no dot gives an empty string, which is passed to the icon lookup.
            string fileExtension = this.get_fileName_extension();
            IncoImage.Image = IconUtils.GetIconForFileExtension(fileExtension, true, false).ToBitmap();
            // Senders get Cancel; receivers get Decline and are the only ones who see the save
            // links.
            btn_Cancel.Text = info.IsSender ? TextResource.CancelBtn : TextResource.DeclineBtn;
            btn_Save.Visible = !info.IsSender;
            btnSaveDefault.Visible = btn_Save.Visible;
            lbl_LastTime.Text = "00:00:00";
            string fileSize = PublicHelper.GetSizeString(_transmittingFileInfo.TotalSize);
            lbl_fileSize.Text = "(" + fileSize + ")";


        }

        private void FileTransferItem_Load(object sender, EventArgs e)
        {

        }

        private void setToolTip()
        {
            toolTip1.SetToolTip(this.btnSaveDefault, TextResource.DefaultSavePath+":"+this.defaultSavePath);
        }

        #region 传输进度,及计算速度

        /// <summary>
        /// 在一次进度没有传送时，继续计算速度
        /// </summary>
        public void CheckZeroSpeed()
        {
            // After a second with no display update, the last counts are replayed. With no new
            // bytes the speed becomes 0/s and the remaining time uses 10000 seconds, shown as
            // "02:46:40".
            if ((DateTime.Now - this._lastDisplaySpeedTime).TotalSeconds >= 1)
            {
                this.SetProgress(totalSize, lastTransmitted);
            }
        }
        /// <summary>
        ///  显示进度
        /// </summary>
        /// <param name="total"></param>
        /// <param name="transmitted"></param>
        ///



        private bool firstSecond = true;
        public void SetProgress(ulong total, ulong transmitted)
        {
            // Calls from worker threads are queued onto the UI thread with the same arguments and
            // are not waited for.
            if (this.InvokeRequired)
            {
                object[] pList = { total, transmitted };
                this.BeginInvoke(new ESBasic.CbGeneric<ulong, ulong>(SetProgress), pList);
                return;
            }
            // Kept so CheckZeroSpeed can replay the most recent progress.
            totalSize = total;
            lastTransmitted = transmitted;
            this.ProgressBar1.Maximum = 1000;
            // Progress is scaled to 0..1000 for a finer bar, and a zero total shows an empty bar. For
            // example, 250 of 1000 bytes gives 250.
            this.ProgressBar1.Value = total == 0 ? 0 : (int)(transmitted * 1000 / total);
            string s = ((double)transmitted * 100 / total).ToString();
            DateTime oldTime = this._lastDisplaySpeedTime;
            DateTime newTime = DateTime.Now;
            TimeSpan span = newTime - oldTime;
            // Speed and remaining time are recomputed at most about once a second; between those
            // points only the bar moves.
            if (span.TotalSeconds >= 1)
            {
                // The first qualifying call only records a baseline and leaves the timer alone, so
                // the next call measures speed from when the control was created.
                if (!this.firstSecond)
                {
                    if (lastSpeed == 0)
                    {
                        lastSpeed = (uint)((transmitted - this._lastTransmittedPreSecond) / span.TotalSeconds);
                    }
                    // Bytes per second over the real elapsed span, for example 3,145,728 bytes
                    // over 1.5 seconds gives 2,097,152.
                    uint speed =  (uint)((transmitted - this._lastTransmittedPreSecond) / span.TotalSeconds);
                    lastSpeed = speed;
                    byte leftNum = 0;
                    // Speeds above 1,048,576 bytes per second pass 1 instead of 0 as the second
                    // GetSizeString argument.
                    if (speed > 1024 * 1024)
                    {
                        leftNum = 1;
                    }
                    this.lbl_speed.Text = PublicHelper.GetSizeString(speed, leftNum) + "/s";
                    // Remaining seconds are the remaining bytes divided by the speed, for example
                    // 10,485,760 bytes left at 1,048,576 per second gives 10, shown as "00:00:10".
                    int lastTime = speed == 0 ? 10000 : (int)((total - transmitted) / speed);//剩余时间, 单位秒
                    int hour = lastTime / 3600, minute = lastTime % 3600 / 60, second = lastTime % 3600 % 60 % 60;
                    // The remaining time is written only while the project reports it is
                    // transferring, so the last value stays once it stops.
                    if(this._transmittingFileInfo.IsTransfering)this.lbl_LastTime.Text = string.Format("{0}:{1}:{2}", hour.ToString("00"), minute.ToString("00"), second.ToString("00"));
                    this._lastDisplaySpeedTime = newTime;
                }
                // The baseline moves on every qualifying call, the first one included.
                this._lastTransmittedPreSecond = transmitted;
                if (this.firstSecond)
                {
                    this.firstSecond = false;
                }

            }
        }
        #endregion

        #region 保存文件

        //选择目录保存
        private void btn_Save_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string savePath = null;
            // Files use the save prompt with the project name as the suggested name. Folders use a
            // folder picker and the project name is appended; the save is abandoned if the
            // combined path, once normalized, is not under the chosen folder or if the picker is
            // cancelled.
            if (!_transmittingFileInfo.IsFolder)
            {
                savePath = FileHelper.GetPathToSave(TextResource.SaveMenu, _transmittingFileInfo.ProjectName, null);
                this.SaveFile(savePath);
            }
            else
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        savePath =Common.Utlis.CombinePath( dialog.SelectedPath , _transmittingFileInfo.ProjectName);
                        if (!IsInsideFolder(dialog.SelectedPath, savePath))
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                this.SaveFileOrFolder(savePath, true);
            }

        }

        private string defaultSavePath = string.Empty;

        //保存到默认目录
        private void btnSaveDefault_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveDefault();
        }

        /// <summary>
        /// Creates the default directory if it is missing. Files go under that directory, but
        /// folders go under FileRecv in the user path instead. Either target is dropped if it would
        /// leave its folder.
        /// </summary>
        public void SaveDefault()
        {
            string path = defaultSavePath;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            if (!_transmittingFileInfo.IsFolder)
            {
                string folder = path;
                path = Common.Utlis.CombinePath( path,  _transmittingFileInfo.ProjectName);
                if (!IsInsideFolder(folder, path))
                {
                    return;
                }
                this.SaveFile(path);
            }
            else
            {
                string folder = Common.Utlis.CombinePath(UTUContext.Current.UserPath, "FileRecv");
                path = Common.Utlis.CombinePath( folder ,  _transmittingFileInfo.ProjectName);
                if (!IsInsideFolder(folder, path))
                {
                    return;
                }
                this.SaveFileOrFolder(path, true);
            }
        }

        /// <summary>
        /// The root is normalized and given exactly one trailing separator, so "C:\Data" does not
        /// match "C:\DataOld\x", and the folder itself does not count as inside it. Case is
        /// ignored, as on Windows paths.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void SaveFile(string savePath)
        {
            this.SaveFileOrFolder(savePath, false);
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="savePath"></param>
        /// <param name="isFolder"></param>
        private void SaveFileOrFolder(string savePath, bool isFolder)
        {
            // Only raises BeginSaving with this control and the path; subscribers do the actual
            // saving.
            this.BeginSaving(this, savePath);
        }

        #endregion

        #region 继续发文件

        //判断释放正在被使用
        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

         static IntPtr HFILE_ERROR = new IntPtr(-1);
         static int OF_READWRITE = 2;
         static int OF_SHARE_DENY_NONE = 0x40;



        private bool FileIsUser(string fileName)
        {
            IntPtr vHandle = _lopen(fileName, OF_READWRITE + OF_SHARE_DENY_NONE);
            if (vHandle == HFILE_ERROR)
            {
                return true;
            }
            CloseHandle(vHandle);
            return false;
        }
        /// <summary>
        /// Public field set from outside; the continue link reuses it as the save path.
        /// </summary>
        public string LocalSavePath; //续传时需要的的本地路径

        #endregion

        #endregion

        #region 标拒接收方显示

        /// <summary>
        /// Hides both save links and relabels Decline as Cancel, giving a receiver the sender's set
        /// of links.
        /// </summary>
        public void set_Recive_State()
        {
            this.btn_Save.Visible = false;
            btnSaveDefault.Visible = btn_Save.Visible;
            btn_Cancel.Text = TextResource.CancelBtn;
        }

        #endregion

        #region 私有方法与属性

        #region 获取文件名和文件后缀名

        /// <summary>
        /// totalSize starts at 1, so a CheckZeroSpeed call before any progress replays 0 of 1 and
        /// shows an empty bar.
        /// </summary>
        private ulong lastTransmitted = 0;
        //最后的速度
        private uint lastSpeed = 0;
        //文件的总大小
        private ulong totalSize = 1;

        /// <summary>
        /// 获取文件后缀
        /// </summary>
        /// <returns></returns>
        private string get_fileName_extension()
        {
            string extension;
            string[] filenames = _transmittingFileInfo.ProjectName.Split('.');
            if (filenames != null && filenames.Length > 1)
            {
                extension = filenames[filenames.Length - 1];
            }
            else
            {
                extension = string.Empty;
            }

            return extension;
        }


        /// <summary>
        /// 用保存文件名来获取保存的文件名
        /// </summary>
        /// <param name="savePath"></param>
        /// <returns></returns>
        private string get_fileName(string savePath)
        {
            string fileName;
            string[] filenames = savePath.Split('\\');
            if (filenames != null && filenames.Length > 1)
            {
                fileName = filenames[filenames.Length - 1];
            }
            else
            {
                fileName = "unknow";   //用一个不可能的字符, 表示保存的文件名错误
            }

            return fileName;
        }
        #endregion


        #endregion

        #region 继续传送

        private void btn_ContinueTrans_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Does nothing while no earlier path is known; otherwise it resumes as a file save and
            // hides the continue link, while the save links stay hidden.
            if (!string.IsNullOrEmpty(LocalSavePath)) //如果上次选择了目录
            {
                this.SaveFile(LocalSavePath);
                this.btn_ContinueTrans.Visible = false;
            }
        }
        #endregion

        #region 取消文件

        private void btn_Cancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ProjectID and IsSender let the subscriber tell a sender's cancel from a receiver's
            // decline.
            this.FileCanceled(this, this._transmittingFileInfo.ProjectID, this._transmittingFileInfo.IsSender);
        }

        public event UTUFileCanceled FileCanceled;
        public event UTUBeginSaveing BeginSaving;
        #endregion

        /// <summary>
        /// Starts at construction time, so the first one-second window is measured from when the
        /// control was created.
        /// </summary>
        private DateTime _lastDisplaySpeedTime = DateTime.Now;
    }
}
