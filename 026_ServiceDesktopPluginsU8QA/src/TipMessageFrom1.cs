using System;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.Plugins.U8QA
{
    public partial class TipMessageFrom : FormBaseEx
    {
        public TipMessageFrom(string tip)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(tip))
                lblTip.Text = tip;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
