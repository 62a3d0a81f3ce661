using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using iSDInstallShell;
using Xunit;

namespace Install.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Clicks one of the buttons that iSDMainForm draws itself ("Left", "Middle" or "Right"),
        /// at the middle of the rectangle its last paint gave that button.
        /// </summary>
        private static void Click(iSDMainForm wizard, string button)
        {
            wizard.Refresh();
            Rectangle rect = (Rectangle)typeof(iSDMainForm).GetField("btRect" + button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, new object[] { click });
            Application.DoEvents();
        }

        private static Control Page(iSDMainForm wizard)
        {
            return wizard.Controls["panelMiddle"].Controls[0];
        }

        [Fact]
        public void NextAndBackMoveThroughThePages()
        {
            using (iSDMainForm wizard = new iSDMainForm())
            {
                wizard.Show();
                Application.DoEvents();
                Assert.IsType<AgreementForm>(Page(wizard));

                Click(wizard, "Middle");
                Assert.IsType<EnviromentForm>(Page(wizard));

                // .NET 3.5 is missing here, so the environment check holds the wizard on its page.
                Click(wizard, "Middle");
                Assert.IsType<EnviromentForm>(Page(wizard));

                // As on a machine with .NET 3.5 and no old install, the check passes.
                typeof(EnviromentForm).GetField("isEnvChekced", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
                Click(wizard, "Middle");
                Assert.IsType<PathBrowser>(Page(wizard));

                Click(wizard, "Left");
                Assert.IsType<EnviromentForm>(Page(wizard));

                Click(wizard, "Left");
                Assert.IsType<AgreementForm>(Page(wizard));
            }
        }

        [Fact]
        public void NextNeedsTheAgreementTicked()
        {
            using (iSDMainForm wizard = new iSDMainForm())
            {
                wizard.Show();
                Application.DoEvents();
                CheckBox agree = (CheckBox)wizard.Controls["checkBoxAgree"];

                agree.Checked = false;
                Click(wizard, "Middle");
                Assert.IsType<AgreementForm>(Page(wizard));

                agree.Checked = true;
                Click(wizard, "Middle");
                Assert.IsType<EnviromentForm>(Page(wizard));
            }
        }
    }
}
