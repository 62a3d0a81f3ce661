/*
 * A WinForms user control base that keeps one lazily created SkinSE_Net object and routes all
 * skinning calls through it. On Load it initializes skinning for itself, and public methods let
 * callers initialize other controls, skin single controls, set button backgrounds or release the
 * object. The init and subclass methods create the object when it is missing, so after a clear the
 * next such call starts a fresh one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkinSE;
namespace UFIDA.U8.Portal.Controls.StyleForms.SkinseForm
{
    public class BaseControl : UserControl
    {
        #region 变量
        private SkinSE_Net skin;
        private IContainer components;
        #endregion
        #region 构造函数
        public BaseControl()
        {
            InitializeComponent();
        }
        #endregion
        #region 皮肤相关
        /// <summary>
        ///  窗口的创建应该在INIT之后
        /// </summary>
        private void BaseControl_Load(object sender, EventArgs e)
        {
            if (skin == null)
            {
                skin = new SkinSE_Net();
            }
            // Runs on each Load and reuses any object an earlier Skinse_Init or Skinse_Control
            // call created.
            skin.Init_NET(this, 1);
        }

        /// <summary>
        ///  只能在INIT之后
        /// </summary>
        public void Skinse_Control(Control Ctrl, int nType, string lpszXmlLabel)
        {
            if (skin == null)
            {
                skin = new SkinSE_Net();
            }
            // Types 2011 and 2012 receive the Control itself; every other type gets its window
            // handle, and reading Handle creates that handle if it does not exist yet.
            if (nType != 2012 && nType != 2011)
            {
                skin.SubclassWindowEx(Ctrl.Handle, nType, lpszXmlLabel);
            }
            else
            {
                skin.SubclassWindowEx(Ctrl, nType, lpszXmlLabel);
            }
        }
        /// <summary>
        /// 初始化 用于非主窗体中的换肤类的初始化，要在窗口创建之后再调用
        /// </summary>
        public int Skinse_Init(Control Ctrl, int bEnableChildSkin, string szResource)
        {
            if (skin == null)
            {
                skin = new SkinSE_Net();
            }
            return skin.Init_NET(Ctrl, bEnableChildSkin, szResource);
        }
        /// <summary>
        /// 内存清空
        /// </summary>
        public void Skinse_Clear()
        {
            if (skin != null)
            {
                skin.Clear();
                // Nulling makes repeated clears no-ops and lets a later init build a new object.
                skin = null;
            }
        }
        public void Skinse_Clear2()
        {
            if (skin != null)
            {
                skin.Clear2();
                skin = null;
            }
        }
        /// <summary>
        /// 设置按钮的透明背景还是黑色背景
        /// </summary>
        /// <param name="ctrl">按钮控件</param>
        /// <param name="color">项目中定义有TRANSCOLOR：255,sfalse：0</param>
        public void Skinse_SetBackTranColor(Control ctrl, int color)
        {
            // Without an existing skin object this call silently does nothing.
            if (skin != null)
            {
                skin.SetTransBlackColor(ctrl, color);
            }
        }
        #endregion
        #region 组件
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BaseControl";
            this.Load += new EventHandler(this.BaseControl_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
