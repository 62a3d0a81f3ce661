using System;
using System.IO;
using System.Windows.Forms;

namespace iSDInstallShell
{
    /// <summary>
    /// Page 3 of the wizard: the install folder. The folder goes to InstallPath, which InstallForm
    /// hands to msiexec. isDiskExists says whether the folder's drive exists; iSDMainForm reads it
    /// through getDiskExists() and disables the install button while it is false.
    /// </summary>
    public class PathBrowser : Form
    {
        /// <summary>
        /// Static, so the chosen folder survives when the page is rebuilt with isDefaultPath false.
        /// It is empty until a path is set.
        /// </summary>
        public static string InstallPath = "";
        public bool isDiskExists = true;

        private Label labelNotice;
        private Label labelPath;
        private TextBox textBoxPath;
        private Button buttonBrowse;
        private Label labelDiskNotice;

        /// <param name="isDefaultPath">true starts at the default folder, false at the last one chosen</param>
        public PathBrowser(bool isDefaultPath)
        {
            InitializeComponent();
            // Setting Text fires textBoxPath_TextChanged, which fills InstallPath and
            // isDiskExists, so both hold from construction on.
            textBoxPath.Text = isDefaultPath || InstallPath == "" ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\iSD用友绿色服务桌面" : InstallPath;
        }

        public bool getDiskExists()
        {
            return isDiskExists;
        }

        private void textBoxPath_TextChanged(object sender, EventArgs e)
        {
            InstallPath = textBoxPath.Text.Trim();
            try
            {
                // Only the root is checked, so the folder itself need not exist. A relative path
                // has an empty root, which makes this false.
                isDiskExists = Directory.Exists(Path.GetPathRoot(InstallPath));
            }
            catch (ArgumentException)
            {
                // Characters that are illegal in a path make GetPathRoot throw. That counts as no
                // disk.
                isDiskExists = false;
            }
            labelDiskNotice.Visible = !isDiskExists;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "请选择iSD用友绿色服务桌面的安装目录";
                // The subfolder is appended, so picking D:\ installs into D:\iSD用友绿色服务桌面 rather
                // than the bare folder.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxPath.Text = Path.Combine(dialog.SelectedPath, "iSD用友绿色服务桌面");
            }
        }

        private void InitializeComponent()
        {
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelPath = new System.Windows.Forms.Label();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelDiskNotice = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelNotice.Location = new System.Drawing.Point(35, 9);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Text = "安装路径";
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(36, 50);
            this.labelPath.Name = "labelPath";
            this.labelPath.Text = "将iSD用友绿色服务桌面安装到下列文件夹：";
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(36, 75);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(360, 21);
            this.textBoxPath.TextChanged += new System.EventHandler(this.textBoxPath_TextChanged);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(406, 74);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(80, 23);
            this.buttonBrowse.Text = "浏览...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelDiskNotice
            // 
            this.labelDiskNotice.AutoSize = true;
            this.labelDiskNotice.ForeColor = System.Drawing.Color.Red;
            this.labelDiskNotice.Location = new System.Drawing.Point(36, 105);
            this.labelDiskNotice.Name = "labelDiskNotice";
            this.labelDiskNotice.Text = "所选磁盘不存在，请重新选择安装路径";
            this.labelDiskNotice.Visible = false;
            // 
            // PathBrowser
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 237);
            this.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.labelDiskNotice);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.labelNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PathBrowser";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
