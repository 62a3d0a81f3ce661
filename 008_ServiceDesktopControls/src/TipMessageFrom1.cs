/*
 * Shows a modal confirm prompt. The constructor puts the given tip in place of the label's default
 * text unless the tip is null or empty, and the two buttons set DialogResult to OK or Cancel.
 */
using System;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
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
