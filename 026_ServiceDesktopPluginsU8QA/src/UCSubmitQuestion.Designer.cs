namespace ServiceDesktop.Plugins.U8QA
{
    partial class UCSubmitQuestion
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowserEx1 = new ServiceDesktop.Controls.WebBrowserEx();
            this.SuspendLayout();
            // 
            // webBrowserEx1
            // 
            this.webBrowserEx1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserEx1.Location = new System.Drawing.Point(0, 0);
            this.webBrowserEx1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserEx1.Name = "webBrowserEx1";
            this.webBrowserEx1.ScriptErrorsSuppressed = true;
            this.webBrowserEx1.ScrollBarsEnabled = false;
            this.webBrowserEx1.Size = new System.Drawing.Size(680, 536);
            this.webBrowserEx1.TabIndex = 25;
            // 
            // UCSubmitQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowserEx1);
            this.Name = "UCSubmitQuestion";
            this.Size = new System.Drawing.Size(680, 536);
            this.Load += new System.EventHandler(this.UCSubmitQuestion_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceDesktop.Controls.WebBrowserEx webBrowserEx1;


    }
}
