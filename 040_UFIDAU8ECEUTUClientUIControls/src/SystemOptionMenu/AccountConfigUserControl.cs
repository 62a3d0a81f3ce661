/*
 * Lets the signed-in user manage the other-system accounts (U8, UTU, PDM) mapped to their own user
 * ID. Existing mappings are loaded into a grid whose state cell is empty, while new rows are
 * marked "Add". Three floating editors (a system combo box, an account text box and a password
 * text box) are laid over the current cell, and only on "Add" rows. Deleted and added accounts
 * build up in _delItems and _newItems, keyed as "account@system". Save validates the new rows,
 * sends all deletions then all additions in one UserMapping call, and on success resets every row
 * to the existing state.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using UFIDA.U8.ECE.UTU.Client.UI.Base;
    using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
    using UFIDA.U8.ECE.UTU.Common;
    using UFIDA.U8.ECE.UTU.Common.Contracts;
    using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

    /// <summary>
    /// Settings page shown through IUTUSystemConfig: the host calls Init to load rows, Save to
    /// commit them, and listens to ConfigChanaged to learn that the page has unsaved edits.
    /// </summary>
    public class AccountConfigUserControl : UserControl, IUTUSystemConfig
    {
        /// <summary>
        /// Raised when a row is added or deleted; callers subscribe through the explicit
        /// IUTUSystemConfig.ConfigChanaged accessors further down.
        /// </summary>
        private event EventHandler<EventArgs> ConfigChanaged;
        private IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUserName;
        private UTUGrid utuGridView1;
        private System.Windows.Forms.LinkLabel lblAddAcount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Floating editor for column 0 (SystemCode). It is created here instead of in
        /// InitializeComponent, and the constructor makes it a child of the grid.
        /// </summary>
        private System.Windows.Forms.ComboBox comboSys = new System.Windows.Forms.ComboBox();
        /// <summary>
        /// Keys ("account@system") of saved mappings the user deleted; Save sends each one as
        /// action 2 and clears the list once the call succeeds.
        /// </summary>
        private List<string> _delItems = new List<string>();
        /// <summary>
        /// When true, the next time the account editor opens it sends a space and then empties its
        /// text; the flag is then cleared, so this runs once per control instance.
        /// </summary>
        private bool _isFistFocusTxtAccount = true;
        private bool _isFistFocusTxtPassword = true;
        /// <summary>
        /// Keys ("account@system") of new rows mapped to their plain passwords. GetNewItems
        /// rebuilds it from the grid and Save sends each entry as action 1.
        /// </summary>
        private Dictionary<string, string> _newItems = new Dictionary<string, string>();
        /// <summary>
        /// Filled by GetUnchangeItems with the keys of every row not marked "Add".
        /// </summary>
        private List<string> _unchangeItems = new List<string>();
        private System.Windows.Forms.DataGridViewTextBoxColumn Account;
        private System.Windows.Forms.DataGridViewTextBoxColumn DispalyPassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn Password;
        private System.Windows.Forms.DataGridViewImageColumn Operate;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn SystemCode;
        private System.Windows.Forms.TextBox txtAccount = new System.Windows.Forms.TextBox();
        private System.Windows.Forms.TextBox txtpassword = new System.Windows.Forms.TextBox();

        /// <summary>
        /// Adds the three editors as child controls of the grid, so the grid-relative rectangles
        /// from GetCellDisplayRectangle can be used directly as their Left and Top. Items[0], "U8",
        /// is the system code that new rows start with.
        /// </summary>
        public AccountConfigUserControl()
        {
            this.InitializeComponent();
            this.txtpassword.PasswordChar = '*';
            this.comboSys.Visible = false;
            this.txtpassword.Visible = false;
            this.txtAccount.Visible = false;
            this.comboSys.Items.Add("U8");
            this.comboSys.Items.Add("UTU");
            this.comboSys.Items.Add("PDM");
            this.utuGridView1.Controls.Add(this.comboSys);
            this.utuGridView1.Controls.Add(this.txtpassword);
            this.utuGridView1.Controls.Add(this.txtAccount);
            this.utuGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.utuGridView1_ColumnWidthChanged);
            this.utuGridView1.CurrentCellChanged += new EventHandler(this.utuGridView1_CurrentCellChanged);
            this.utuGridView1.CellContentClick += new DataGridViewCellEventHandler(this.utuGridView1_CellContentClick);
        }

        /// <summary>
        /// Runs on Load, so ParentForm is already set. Reading each editor's Handle creates its
        /// native window before the handle is passed to SubclassWindowEx.
        /// </summary>
        private void AccountConfigUserControl_Load(object sender, EventArgs e)
        {
            this.lblUserName.Text = UTUContext.Current.UserID;
            ((DataGridViewImageColumn) this.utuGridView1.Columns["Operate"]).Image = Theme.SetBackImage("BtnDel.png");
            if (this.ParentForm is UTUFormBase)
            {
                UTUFormBase parentForm = this.ParentForm as UTUFormBase;
                parentForm.SubclassWindowEx(this.txtpassword.Handle, 0x3ed, "edit");
                parentForm.SubclassWindowEx(this.txtAccount.Handle, 0x3ed, "edit");
                parentForm.SubclassWindowEx(this.comboSys.Handle, 0x3ee, "combobox");
            }
        }

        /// <summary>
        /// Adds one saved row per mapped user ID returned for the current user. Cells are
        /// SystemCode = Item2, Account = Item1, DispalyPassword = "******" and state = "", so these
        /// rows count as existing. IDs for which GetUserIDInfo returns null are skipped.
        /// </summary>
        private void GetData()
        {
            List<string> userIDByMappingID = UTUContext.Current.ClientEngine.UserManager.GetUserIDByMappingID(UTUContext.Current.UserID);
            if ((userIDByMappingID != null) && (userIDByMappingID.Count > 0))
            {
                foreach (string str in userIDByMappingID)
                {
                    UFIDA.U8.ECE.UTU.Common.Contracts.UTUContractTuple<string, string> userIDInfo = Utlis.GetUserIDInfo(str);
                    if (userIDInfo != null)
                    {
                        this.utuGridView1.Rows.Add(new object[] { userIDInfo.Item2, userIDInfo.Item1, "******", "" });
                    }
                }
            }
        }

        private string GetAccount(DataGridViewRow row)
        {
            string str = string.Empty;
            if ((row.Cells["Account"].Value != null) && !string.IsNullOrEmpty(row.Cells["Account"].Value.ToString()))
            {
                str = row.Cells["Account"].Value.ToString();
            }
            if ((row.Cells["SystemCode"].Value != null) && !string.IsNullOrEmpty(row.Cells["SystemCode"].Value.ToString()))
            {
                str = str + "@" + row.Cells["SystemCode"].Value.ToString().ToLower();
            }
            return str;
        }

        /// <summary>
        /// Returns one '*' per character, e.g. length 3 gives "***". Zero or a negative length
        /// gives an empty string.
        /// </summary>
        public string GetPasswordMark(int length)
        {
            string str = string.Empty;
            for (int i = 0; i < length; i++)
            {
                str = str + "*";
            }
            return str;
        }

        /// <summary>
        /// Adds to _unchangeItems the key of every row whose state is not "Add". The list is never
        /// cleared here, so calling this again appends duplicates.
        /// </summary>
        private void GetUnchangeItems()
        {
            if (this.utuGridView1.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in (IEnumerable) this.utuGridView1.Rows)
                {
                    if ((row.Cells["state"].Value == null) || !row.Cells["state"].Value.ToString().Equals("Add"))
                    {
                        this._unchangeItems.Add(this.GetAccount(row));
                    }
                }
            }
        }

        /// <summary>
        /// Validates only rows marked "Add" and fails at the first bad one, after showing a message
        /// with its 1-based row number (row.Index + 1). The checks are: the account is required,
        /// the system code is required, and the key must not equal the current user ID. With no
        /// rows at all it returns true without replacing _newItems. If two new rows give the same
        /// key, the first row's password is kept.
        /// </summary>
        private bool GetNewItems()
        {
            if (this.utuGridView1.Rows.Count <= 0)
            {
                return true;
            }
            this._newItems = new Dictionary<string, string>();
            foreach (DataGridViewRow row in (IEnumerable) this.utuGridView1.Rows)
            {
                int num = row.Index + 1;
                if (((row.Cells["state"].Value != null) && row.Cells["state"].Value.ToString().Equals("Add")) && ((row.Cells["Account"].Value == null) || string.IsNullOrEmpty(row.Cells["Account"].Value.ToString())))
                {
                    MessageBox.Show(string.Format(TextResource.EnterAccount, num), TextResource.Tips, MessageBoxButtons.OK);
                    return false;
                }
                if (((row.Cells["state"].Value != null) && row.Cells["state"].Value.ToString().Equals("Add")) && ((row.Cells["SystemCode"].Value == null) || string.IsNullOrEmpty(row.Cells["SystemCode"].Value.ToString())))
                {
                    MessageBox.Show(string.Format(TextResource.ChooseSystem, num), TextResource.Tips, MessageBoxButtons.OK);
                    return false;
                }
                if ((row.Cells["state"].Value != null) && row.Cells["state"].Value.ToString().Equals("Add"))
                {
                    string key = this.GetAccount(row);
                    if (key == UTUContext.Current.UserID)
                    {
                        MessageBox.Show(string.Format(TextResource.BindCurrentAccount, num), TextResource.Tips, MessageBoxButtons.OK);
                        return false;
                    }
                    if (!this._newItems.ContainsKey(key))
                    {
                        this._newItems.Add(key, (row.Cells["Password"].Value != null) ? row.Cells["Password"].Value.ToString() : string.Empty);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Discards all grid rows and reloads the saved mappings from the server. _delItems and
        /// _newItems are left unchanged.
        /// </summary>
        public void Init(UTUConfig.UserConfig userConfig)
        {
            this.utuGridView1.Rows.Clear();
            this.GetData();
        }

        /// <summary>
        /// Designer layout. The order given to Columns.AddRange fixes the indices the handlers
        /// test: 0 SystemCode, 1 Account, 2 DispalyPassword, 3 state, 4 Operate, 5 Password.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountConfigUserControl));
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.utuGridView1 = new UTUGrid();
            this.lblAddAcount = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SystemCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DispalyPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operate = new System.Windows.Forms.DataGridViewImageColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((ISupportInitialize) this.utuGridView1).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            this.utuGridView1.AllowUserToAddRows = false;
            this.utuGridView1.AllowUserToDeleteRows = false;
            this.utuGridView1.AllowUserToResizeRows = false;
            this.utuGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.utuGridView1.BackgroundColor = Color.White;
            this.utuGridView1.BorderColor = Color.FromArgb(0x9a, 190, 0xe5);
            this.utuGridView1.BorderStyle = BorderStyle.None;
            this.utuGridView1.CellSelectionBackColor = Color.FromArgb(0x53, 0x8e, 0xe7);
            this.utuGridView1.ColumnHeaderCellBackColor = Color.FromArgb(0xd0, 230, 0xfe);
            this.utuGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = Color.FromArgb(0xd0, 230, 0xfe);
            style.Font = new Font("SimSun", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            style.ForeColor = Color.Black;
            style.NullValue = "无";
            style.Padding = new Padding(5);
            style.SelectionBackColor = Color.FromArgb(0x53, 0x8e, 0xe7);
            style.SelectionForeColor = Color.White;
            style.WrapMode = DataGridViewTriState.False;
            this.utuGridView1.ColumnHeadersDefaultCellStyle = style;
            this.utuGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.utuGridView1.Columns.AddRange(new DataGridViewColumn[] { this.SystemCode, this.Account, this.DispalyPassword, this.state, this.Operate, this.Password });
            this.utuGridView1.Cursor = Cursors.Default;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("SimSun", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = Color.FromArgb(0x53, 0x8e, 0xe7);
            style2.SelectionForeColor = Color.White;
            style2.WrapMode = DataGridViewTriState.False;
            this.utuGridView1.DefaultCellStyle = style2;
            this.utuGridView1.EvenRowColor = Color.FromArgb(0xee, 0xf3, 0xfb);
            this.utuGridView1.GridColor = Color.FromArgb(0x9a, 190, 0xe5);
            this.utuGridView1.HeaderColor = Color.LightSkyBlue;
            resources.ApplyResources(this.utuGridView1, "utuGridView1");
            this.utuGridView1.Name = "utuGridView1";
            this.utuGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = Color.FromArgb(0xd0, 230, 0xfe);
            style3.Font = new Font("SimSun", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = Color.FromArgb(0x53, 0x8e, 0xe7);
            style3.SelectionForeColor = Color.White;
            style3.WrapMode = DataGridViewTriState.True;
            this.utuGridView1.RowHeadersDefaultCellStyle = style3;
            this.utuGridView1.RowHeadersVisible = false;
            this.utuGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.utuGridView1.RowTemplate.Height = 20;
            this.utuGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.utuGridView1.ShowCellErrors = false;
            this.utuGridView1.ShowCellToolTips = false;
            this.utuGridView1.ShowEditingIcon = false;
            this.utuGridView1.ShowGridBorder = false;
            this.utuGridView1.ShowRowErrors = false;
            this.utuGridView1.UnevenRowColor = Color.White;
            resources.ApplyResources(this.lblAddAcount, "lblAddAcount");
            this.lblAddAcount.Name = "lblAddAcount";
            this.lblAddAcount.TabStop = true;
            this.lblAddAcount.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblAddAcount_LinkClicked);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.SystemCode.FillWeight = 113.0288f;
            resources.ApplyResources(this.SystemCode, "SystemCode");
            this.SystemCode.Name = "SystemCode";
            this.SystemCode.ReadOnly = true;
            this.SystemCode.Resizable = DataGridViewTriState.True;
            this.SystemCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Account.FillWeight = 113.0288f;
            resources.ApplyResources(this.Account, "Account");
            this.Account.Name = "Account";
            this.Account.ReadOnly = true;
            this.Account.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DispalyPassword.FillWeight = 113.0288f;
            resources.ApplyResources(this.DispalyPassword, "DispalyPassword");
            this.DispalyPassword.Name = "DispalyPassword";
            this.DispalyPassword.ReadOnly = true;
            this.DispalyPassword.SortMode = DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.state, "state");
            this.state.Name = "state";
            this.state.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Operate.FillWeight = 60.9137f;
            resources.ApplyResources(this.Operate, "Operate");
            this.Operate.Name = "Operate";
            this.Operate.Resizable = DataGridViewTriState.True;
            resources.ApplyResources(this.Password, "Password");
            this.Password.Name = "Password";
            this.Password.ReadOnly = true;
            this.Password.SortMode = DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lblAddAcount);
            base.Controls.Add(this.utuGridView1);
            base.Controls.Add(this.lblUserName);
            base.Controls.Add(this.label1);
            base.Name = "AccountConfigUserControl";
            base.Load += new EventHandler(this.AccountConfigUserControl_Load);
            ((ISupportInitialize) this.utuGridView1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Appends a new row with system "U8", an empty account and an empty password, marked
        /// "Add". This makes it editable through the floating editors and part of the next
        /// GetNewItems pass.
        /// </summary>
        private void lblAddAcount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.utuGridView1.Rows.Add(new object[] { this.comboSys.Items[0].ToString(), "", "", "Add" });
            this.OnConfigChanaged(sender, e);
        }

        private void OnConfigChanaged(object sender, EventArgs e)
        {
            if (this.ConfigChanaged != null)
            {
                this.ConfigChanaged(sender, e);
            }
        }

        /// <summary>
        /// Builds one UserMapping batch: all deletions (action 2) come first, then all additions
        /// (action 1) with their passwords, each with MappingID set to the current user. A
        /// non-empty return string is shown as the error, and false is returned with both pending
        /// lists kept. On success, every row's state is set to "", so none of them is editable
        /// again, the editors are hidden and both lists are emptied.
        /// </summary>
        public bool Save(UTUConfig.UserConfig userConfig)
        {
            if (!this.GetNewItems())
            {
                return false;
            }
            List<UserMappingActionContract> actions = new List<UserMappingActionContract>();
            if ((this._delItems != null) && (this._delItems.Count > 0))
            {
                foreach (string str in this._delItems)
                {
                    UserMappingActionContract item = new UserMappingActionContract();
                    item.Action = 2;
                    item.UserID = str;
                    item.MappingID = UTUContext.Current.UserID;
                    actions.Add(item);
                }
            }
            if ((this._newItems != null) && (this._newItems.Count > 0))
            {
                foreach (string str2 in this._newItems.Keys)
                {
                    UserMappingActionContract contract2 = new UserMappingActionContract();
                    contract2.Action = 1;
                    contract2.UserID = str2;
                    contract2.MappingID = UTUContext.Current.UserID;
                    contract2.Password = this._newItems[str2];
                    actions.Add(contract2);
                }
            }
            string str3 = UTUContext.Current.ClientEngine.UserManager.UserMapping(actions);
            if (!string.IsNullOrEmpty(str3))
            {
                MessageBox.Show(str3, TextResource.Tips, MessageBoxButtons.OK);
                return false;
            }
            foreach (DataGridViewRow row in (IEnumerable) this.utuGridView1.Rows)
            {
                row.Cells["state"].Value = "";
            }
            foreach (Control control in this.utuGridView1.Controls)
            {
                control.Visible = false;
            }
            this._newItems.Clear();
            this._delItems.Clear();
            return true;
        }

        /// <summary>
        /// Explicit interface implementation that forwards subscriptions to the private
        /// ConfigChanaged event, so only IUTUSystemConfig callers can attach handlers.
        /// </summary>
        event EventHandler<EventArgs> IUTUSystemConfig.ConfigChanaged
        {
            add
            {
                this.ConfigChanaged += value;
            }
            remove
            {
                this.ConfigChanaged -= value;
            }
        }

        /// <summary>
        /// Column 4 is Operate, and RowIndex &gt;= 0 filters out header clicks. A saved row's key
        /// goes into _delItems so that Save deletes it on the server. An unsaved "Add" row is only
        /// removed from _newItems. ConfigChanaged is raised both before and after the row is
        /// removed.
        /// </summary>
        private void utuGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == 4) && (e.RowIndex >= 0))
            {
                this.OnConfigChanaged(sender, e);
                this.txtAccount.Visible = false;
                this.txtpassword.Visible = false;
                string item = this.GetAccount(this.utuGridView1.Rows[e.RowIndex]);
                if ((this.utuGridView1.Rows[e.RowIndex].Cells["state"].Value == null) || !this.utuGridView1.Rows[e.RowIndex].Cells["state"].Value.ToString().Equals("Add"))
                {
                    this._delItems.Add(item);
                }
                if (this._newItems.ContainsKey(item))
                {
                    this._newItems.Remove(item);
                }
                this.utuGridView1.Rows.RemoveAt(e.RowIndex);
                this.OnConfigChanaged(sender, e);
            }
        }

        /// <summary>
        /// Keeps the combo box as wide as column 0 and the password editor as wide as column 2 when
        /// the user resizes those columns.
        /// </summary>
        private void utuGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Index == 0)
            {
                this.comboSys.Width = e.Column.Width;
            }
            if (e.Column.Index == 2)
            {
                this.txtpassword.Width = e.Column.Width;
            }
        }

        /// <summary>
        /// Shows the floating editor that matches the current cell, and only on "Add" rows. Column
        /// 0 gets the combo box, 1 the account box and 2 the password box, each placed over the
        /// cell's display rectangle. A null current cell or a saved row hides all three. Any
        /// exception thrown while placing the editors is caught and ignored.
        /// </summary>
        private void utuGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.utuGridView1.CurrentCell == null)
            {
                this.txtAccount.Visible = false;
                this.txtpassword.Visible = false;
                this.comboSys.Visible = false;
            }
            else if ((this.utuGridView1.Rows[this.utuGridView1.CurrentCell.RowIndex].Cells["state"].Value == null) || !this.utuGridView1.Rows[this.utuGridView1.CurrentCell.RowIndex].Cells["state"].Value.ToString().Equals("Add"))
            {
                this.txtAccount.Visible = false;
                this.txtpassword.Visible = false;
                this.comboSys.Visible = false;
            }
            else
            {
                try
                {
                    if (this.utuGridView1.CurrentCell.ColumnIndex == 0)
                    {
                        Rectangle cellDisplayRectangle = this.utuGridView1.GetCellDisplayRectangle(this.utuGridView1.CurrentCell.ColumnIndex, this.utuGridView1.CurrentCell.RowIndex, false);
                        this.comboSys.Left = cellDisplayRectangle.Left;
                        this.comboSys.Top = cellDisplayRectangle.Top;
                        this.comboSys.Width = cellDisplayRectangle.Width;
                        this.comboSys.Height = cellDisplayRectangle.Height;
                        this.comboSys.Visible = true;
                        this.comboSys.Text = (this.utuGridView1.CurrentCell.Value != null) ? this.utuGridView1.CurrentCell.Value.ToString() : string.Empty;
                        // DropDown selects the cell's current value in the list, and
                        // DropDownClosed writes the chosen item back into the current cell.
                        this.comboSys.DropDown += delegate (object sender2, EventArgs ex2) {
                            this.comboSys.SelectedItem = this.utuGridView1.CurrentCell.Value;
                        };
                        this.comboSys.DropDownClosed += delegate (object sender1, EventArgs ex) {
                            this.utuGridView1.CurrentCell.Value = this.comboSys.SelectedItem;
                        };
                    }
                    else
                    {
                        this.comboSys.Visible = false;
                    }
                    if (this.utuGridView1.CurrentCell.ColumnIndex == 2)
                    {
                        Rectangle rectangle2 = this.utuGridView1.GetCellDisplayRectangle(this.utuGridView1.CurrentCell.ColumnIndex, this.utuGridView1.CurrentCell.RowIndex, false);
                        this.txtpassword.Left = rectangle2.Left;
                        this.txtpassword.Top = rectangle2.Top;
                        this.txtpassword.Width = rectangle2.Width;
                        this.txtpassword.Height = rectangle2.Height;
                        this.txtpassword.Visible = true;
                        this.txtpassword.Focus();
                        if (this._isFistFocusTxtPassword)
                        {
                            SendKeys.SendWait(" ");
                            this.txtpassword.Text = "";
                            this._isFistFocusTxtPassword = false;
                        }
                        // A DispalyPassword cell holding a mask reloads the real text from the
                        // Password column. An empty cell starts the editor blank.
                        if (string.IsNullOrEmpty(this.utuGridView1.CurrentCell.Value.ToString()))
                        {
                            this.txtpassword.Text = string.Empty;
                        }
                        else
                        {
                            object storedPassword = this.utuGridView1.Rows[this.utuGridView1.CurrentCell.RowIndex].Cells["Password"].Value;
                            this.txtpassword.Text = (storedPassword != null) ? storedPassword.ToString() : string.Empty;
                        }
                        // On every keystroke the visible cell gets a mask of equal length while
                        // the plain text goes to the Password column. GetNewItems later reads the
                        // password from there. For example, typing "abc" shows "***" and stores
                        // "abc".
                        this.txtpassword.TextChanged += delegate (object sender2, EventArgs ex2) {
                            this.utuGridView1.CurrentCell.Value = this.GetPasswordMark(this.txtpassword.Text.Length);
                            this.utuGridView1.Rows[this.utuGridView1.CurrentCell.RowIndex].Cells["Password"].Value = this.txtpassword.Text;
                        };
                    }
                    else
                    {
                        this.txtpassword.Visible = false;
                    }
                    if (this.utuGridView1.CurrentCell.ColumnIndex == 1)
                    {
                        Rectangle rectangle3 = this.utuGridView1.GetCellDisplayRectangle(this.utuGridView1.CurrentCell.ColumnIndex, this.utuGridView1.CurrentCell.RowIndex, false);
                        this.txtAccount.Left = rectangle3.Left;
                        this.txtAccount.Top = rectangle3.Top;
                        this.txtAccount.Width = rectangle3.Width;
                        this.txtAccount.Height = rectangle3.Height;
                        this.txtAccount.Visible = true;
                        this.txtAccount.Focus();
                        if (this._isFistFocusTxtAccount)
                        {
                            SendKeys.SendWait(" ");
                            this.txtAccount.Text = "";
                            this._isFistFocusTxtAccount = false;
                        }
                        this.txtAccount.Text = (this.utuGridView1.CurrentCell.Value != null) ? this.utuGridView1.CurrentCell.Value.ToString() : string.Empty;
                        // Copies the typed text straight into the current Account cell. GetAccount
                        // and GetNewItems read the account from that cell.
                        this.txtAccount.TextChanged += delegate (object sender2, EventArgs ex2) {
                            this.utuGridView1.CurrentCell.Value = this.txtAccount.Text;
                        };
                    }
                    else
                    {
                        this.txtAccount.Visible = false;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
