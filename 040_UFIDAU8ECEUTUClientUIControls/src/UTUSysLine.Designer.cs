using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// 系统线条
    /// </summary>
    public class UTUSysLine : PictureBox
    {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// UTUSysLine构造函数
        /// </summary>
        public UTUSysLine()
            : base()
        {
            InitializeComponent();

            this.Size = new Size(260, 3);
            this.Image = Theme.SetBackImage("BgSysLine.png"); ;
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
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
        ///设计器支持所需的方法 - 不要
        ///使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
