using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using BrariDor.UUTool.U8MaxBillCheck;

#if U8SCT
namespace BrariDor.UUTool.U8SCT
#else
namespace BrariDor.UUTool.U8MaxBillCheck
#endif
{
    /// <summary>
    /// UU工具登录: the SQL Server and the U8 account database (UFDATA_账套号_年度) a tool works on.
    /// One source for 049 and 050 (050's project defines U8SCT): each builds it in its own namespace
    /// over its own ModFuntion. 连接 lists the server's account databases; 登录 reads the account's
    /// U8 version, keeps server, database, account and version in Modmain and opens the tool's
    /// screen (050's screens are not in the first commit).
    /// </summary>
    public class UUCALoginForm : UserControl
    {
        private readonly ModFuntion mf = new ModFuntion();
        private readonly TextBox txtServer = new TextBox { Text = Modmain.gDataSource };
        private readonly TextBox txtUser = new TextBox { Text = "sa" };
        private readonly TextBox txtPassword = new TextBox { PasswordChar = '*' };
        private readonly ComboBox cboAccount = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly SimpleButton btnConnect = new SimpleButton { Texts = "连接", Size = new Size(80, 25), Location = new Point(380, 300) };
        private readonly SimpleButton btnLogin = new SimpleButton { Texts = "登录", Size = new Size(80, 25), Location = new Point(500, 300) };

        public UUCALoginForm()
        {
            string[] captions = { "服务器：", "用户名：", "密码：", "账套：" };
            Control[] inputs = { txtServer, txtUser, txtPassword, cboAccount };
            for (int i = 0; i < inputs.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], AutoSize = true, Location = new Point(300, 153 + 35 * i) });
                inputs[i].Location = new Point(380, 150 + 35 * i);
                inputs[i].Width = 200;
                Controls.Add(inputs[i]);
            }
            btnConnect.Click += btnConnect_Click;
            btnLogin.Click += btnLogin_Click;
            Controls.Add(btnConnect);
            Controls.Add(btnLogin);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            cboAccount.Items.Clear();
            try
            {
                mf.ConnSqlServer(txtServer.Text, txtUser.Text, txtPassword.Text, "");
                DataSet ds = mf.Query("SELECT name FROM master..sysdatabases WHERE name LIKE 'UFDATA[_]%' ORDER BY name");
                foreach (DataRow row in ds.Tables[0].Rows)
                    cboAccount.Items.Add(row[0].ToString());
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, "提示信息");
                return;
            }
            if (cboAccount.Items.Count > 0)
                cboAccount.SelectedIndex = 0;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string dataBase = cboAccount.Text;
            if (dataBase == "")
            {
                MessageBoxEx.Show("请先连接服务器并选择账套！", "提示信息");
                return;
            }
            string version = "";
            // getVersion tells the user itself when the database is no U8 account.
            mf.getVersion(ref version, txtServer.Text, dataBase, txtUser.Text, txtPassword.Text);
            if (version == "")
                return;
            mf.getAccountID(dataBase);
            Modmain.gDataSource = txtServer.Text;
            Modmain.gNowDBName = dataBase;
            Modmain.gU8VerSion = version;
#if !U8SCT
            Control parent = Parent;
            parent.Controls.Clear();
            parent.Controls.Add(new UUU8MaxBillCheck { Dock = DockStyle.Fill });
#endif
        }
    }
}
