using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using Xunit;

namespace Controls.Tests
{
    public class MessageBoxExTests
    {
        /// <summary>
        /// Shows the dialog and, once it is open, clicks the named button the way a mouse click
        /// does (the control's OnClick); returns what Show returned.
        /// </summary>
        private static DialogResult ShowAndClick(MessageBoxButtons buttons, string buttonName)
        {
            string shownText = null;
            // Show blocks in a modal loop. A Forms timer ticks on that same thread, so it polls
            // every 100 ms until the dialog is visible, then stops after one click.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                MessageBoxForm form = Application.OpenForms.OfType<MessageBoxForm>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                shownText = form.Controls.Find("lblMsg", true).Single().Text;
                Control button = form.Controls.Find(buttonName, true).Single();
                // OnClick is not public, so it is reached through reflection.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(button, new object[] { EventArgs.Empty });
            };
            timer.Start();
            DialogResult result = MessageBoxEx.Show("确定要退出吗？", "U8服务桌面", buttons);
            timer.Dispose();
            // shownText stays null if the tick never found a visible dialog, so this also fails
            // when the dialog was never shown.
            Assert.Equal("确定要退出吗？", shownText);
            return result;
        }

        [Fact]
        public void ShowReturnsTheButtonPressed()
        {
            Assert.Equal(DialogResult.Yes, ShowAndClick(MessageBoxButtons.YesNo, "btn_Yes"));
            Assert.Equal(DialogResult.Cancel, ShowAndClick(MessageBoxButtons.OKCancel, "btn_Cancel"));
            Assert.Equal(DialogResult.OK, ShowAndClick(MessageBoxButtons.OK, "btn_OK"));
        }
    }
}
