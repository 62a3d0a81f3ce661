/*
 * A 52×52 tile control shows either a default "add" image or a plugin's icon with a small remove
 * badge in its corner. Setting Command switches between these two states and updates the tooltip.
 * Clicking the badge raises Removing, with this control as the sender. Mouse enter and leave on
 * any of the four inner parts update a hover flag. SetLayout then paints a grey background and
 * border only while the mouse is over the tile and a command is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.MainWorkbench.Properties;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// 自助服务应用功能按钮（添加/移除）
    /// </summary>
    public class SelfHelpAppRemoveButton : UserControl
    {

        /// <summary>
        /// 获取或设置按钮的功能调用命令（默认用户的“添加”动作）；
        /// 当设置为 null 时为“添加”功能，否则为功能应用的“启动”及“移除”功能。
        /// </summary>
        public PluginInvokeCommand Command
        {
            get { return _command; }
            set
            {
                // Hover colours are not refreshed here; they change on the next mouse enter or
                // leave.
                _command = value;
                // A null command hides the icon and badge, so the docked picDefault underneath
                // becomes the visible image.
                if (null == _command)
                {
                    picApp.Image = null;
                    picApp.Visible = false;
                    picRemove.Visible = false;
                    toolTip1.SetToolTip(picApp, "");
                }
                else
                {
                    // Reads Plugin.Icon and Plugin.Name, so a non-null command must carry a
                    // non-null Plugin.
                    picApp.Image = _command.Plugin.Icon;
                    picApp.Visible = true;
                    picRemove.Visible = true;
                    picRemove.BringToFront();
                    toolTip1.SetToolTip(picApp, _command.Plugin.Name);
                }
            }
        }

        /// <summary>
        /// 当用户点击 <see cref="SelfHelpAppRemoveButton"/> 上的移除按钮时发生。
        /// </summary>
        public event EventHandler Removing;

        /// <summary>
        /// 创建自助服务功能按钮的新实例。
        /// </summary>
        public SelfHelpAppRemoveButton()
        {
            InitializeComponent();

            // Entering a child control raises MouseLeave on its parent, so all four parts are
            // wired; the last event fired decides the flag.
            foreach (var part in GetParts())
            {
                part.MouseEnter += new EventHandler(part_MouseEnter);
                part.MouseLeave += new EventHandler(part_MouseLeave);
            }

            // After reparenting, the badge's Location (36,0) is relative to picApp, and its
            // transparent background shows the icon rather than the panel.
            picRemove.Parent = picApp;  // 程序鼠标穿透问题

            picRemove.Click += new EventHandler(picRemove_Click);
        }

        /// <summary>
        /// 在引发 <seealso cref="Removing"/> 事件时进行处理。
        /// </summary>
        private void OnRemoving()
        {
            // With no subscribers, clicking the badge has no effect.
            if (null != Removing)
                Removing(this, EventArgs.Empty);
        }

        /// <summary>
        /// 当用户点击“移除按钮”时进行处理
        /// </summary>
        private void picRemove_Click(object sender, EventArgs e)
        {
            OnRemoving();
        }

        /// <summary>
        /// 当鼠标移入组件区域时进行处理
        /// </summary>
        private void part_MouseEnter(object sender, EventArgs e)
        {
            _mouseOver = true;
            SetLayout();
        }

        /// <summary>
        /// 当鼠标移出组件区域时进行处理
        /// </summary>
        private void part_MouseLeave(object sender, EventArgs e)
        {
            _mouseOver = false;
            SetLayout();
        }

        /// <summary>
        /// 当需要重新设置布局时进行处理
        /// </summary>
        private void SetLayout()
        {
            // If the mouse is over the tile but Command is null, the colours stay Empty, so the
            // "add" tile is never highlighted.
            if (_mouseOver && null != _command)
            {
                pnlMain.BackColor = Color.FromArgb(0xed, 0xed, 0xed);
                pnlMain.BorderColor = Color.FromArgb(0xd3, 0xd3, 0xd3);
            }
            else
            {
                pnlMain.BackColor = Color.Empty;
                pnlMain.BorderColor = Color.Empty;
            }
        }

        /// <summary>
        /// 当释放资源时进行处理。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 枚举组件外部区域的组件。
        /// </summary>
        private IEnumerable<Control> GetParts()
        {
            yield return pnlMain;
            yield return picDefault;
            yield return picApp;
            yield return picRemove;
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox picDefault;
        private System.Windows.Forms.PictureBox picApp;
        private System.Windows.Forms.PictureBox picRemove;
        private BorderedPanel pnlMain;
        private ToolTip toolTip1;

        /// <summary>
        /// 当初始化组件时进行处理
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new ServiceDesktop.Controls.BorderedPanel();
            this.picRemove = new System.Windows.Forms.PictureBox();
            this.picApp = new System.Windows.Forms.PictureBox();
            this.picDefault = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.Empty;
            this.pnlMain.BorderThickness = new System.Windows.Forms.Padding(1);
            this.pnlMain.Controls.Add(this.picRemove);
            this.pnlMain.Controls.Add(this.picApp);
            this.pnlMain.Controls.Add(this.picDefault);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(1);
            this.pnlMain.Size = new System.Drawing.Size(52, 52);
            this.pnlMain.TabIndex = 3;
            // 
            // picRemove
            // 
            this.picRemove.BackColor = System.Drawing.Color.Transparent;
            this.picRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRemove.Image = global::ServiceDesktop.MainWorkbench.Properties.Resources.del_14;
            this.picRemove.Location = new System.Drawing.Point(36, 0);
            this.picRemove.Name = "picRemove";
            this.picRemove.Size = new System.Drawing.Size(14, 15);
            this.picRemove.TabIndex = 2;
            this.picRemove.TabStop = false;
            this.toolTip1.SetToolTip(this.picRemove, "从首页移除");
            this.picRemove.Visible = false;
            // 
            // picApp
            // 
            this.picApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picApp.Location = new System.Drawing.Point(1, 1);
            this.picApp.Name = "picApp";
            this.picApp.Size = new System.Drawing.Size(50, 50);
            this.picApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picApp.TabIndex = 1;
            this.picApp.TabStop = false;
            this.picApp.Visible = false;
            // 
            // picDefault
            // 
            this.picDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDefault.Image = global::ServiceDesktop.MainWorkbench.Properties.Resources.add_default;
            this.picDefault.Location = new System.Drawing.Point(1, 1);
            this.picDefault.Name = "picDefault";
            this.picDefault.Size = new System.Drawing.Size(50, 50);
            this.picDefault.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDefault.TabIndex = 0;
            this.picDefault.TabStop = false;
            // 
            // SelfHelpAppRemoveButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.Name = "SelfHelpAppRemoveButton";
            this.Size = new System.Drawing.Size(52, 52);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDefault)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Written only by part_MouseEnter and part_MouseLeave and read only by SetLayout.
        /// </summary>
        private bool _mouseOver = false;
        private PluginInvokeCommand _command;
    }
}
