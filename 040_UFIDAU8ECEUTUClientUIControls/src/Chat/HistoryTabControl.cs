/*
 * Wraps a chat-history view so that it can show either local history or, on voucher forms, history
 * fetched from the server. A local HistoryControl always exists; a second, server-backed
 * HistoryControl is built only when IsVoucherForm is set to true, and it replaces the local one on
 * screen. Most setters and commands pass their values on to the local view and, once it exists, to
 * the server view. On voucher forms a combo box lists the voucher groups of the current chat, and
 * picking one switches ChatID and reloads. Message-manager requests from either view are raised
 * again through this control's own ShowMsgManager event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;


namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public partial class HistoryTabControl : UserControl
    {
        /// <summary>
        /// Handler type for the notice sent when the server view is created; the new HistoryControl
        /// is carried in the event's control field.
        /// </summary>
        public delegate void HistorySeverControlCreate(object sender, HistrorySeverControlCreateEvent e);
        public event HistorySeverControlCreate SeverControlCreateEnvet;
      

        /// <summary>
        /// Hides the top panel and selects the first option ("Local"). It also wires the local
        /// view's message-manager request so it bubbles up, and it adds the local view's delete
        /// menu item.
        /// </summary>
        public HistoryTabControl()
        {
            InitializeComponent();
            TopPanel.Visible = false;
            this.utuOptionSet1.Value = this.utuOptionSet1.Items[0].DataValue;
            historyLocal.ShowMsgManager += new EventHandler<ShowMsgManagerEventArgs>(historyLocal_ShowMsgManager);
            this.Disposed += new EventHandler(HistoryTabControl_Disposed);
            this.historyLocal.CreateDelMenuItem();
        }

        /// <summary>
        /// Unhooks the handlers this control attached, disposes the child views and the combo box,
        /// and clears their references. Any property or method used after disposal will find these
        /// fields set to null.
        /// </summary>
        private void HistoryTabControl_Disposed(object sender, EventArgs e)
        {
            if (this.historyLocal != null)
            {
                this.historyLocal.ShowMsgManager -= new EventHandler<ShowMsgManagerEventArgs>(historyLocal_ShowMsgManager);
                this.historyLocal.Dispose();
                this.historyLocal = null;
            }
            if (this.HistoryServer != null)
            {
                this.HistoryServer.ShowMsgManager -= new EventHandler<ShowMsgManagerEventArgs>(historyLocal_ShowMsgManager);
                this.HistoryServer.Dispose();
                this.HistoryServer = null;
            }
            if (this.comboxVoucherItems != null)
            {
                this.comboxVoucherItems.SelectedValueChanged -= new EventHandler(comboxVoucherItems_SelectedValueChanged);
                this.comboxVoucherItems.Dispose();
                this.comboxVoucherItems = null;
            }

            
        }

        /// <summary>
        /// Shared by the local and server views; the sender is kept, so listeners can tell which
        /// view asked.
        /// </summary>
        void historyLocal_ShowMsgManager(object sender, ShowMsgManagerEventArgs e)
        {
            OnShowMsgManager(sender, e);
        }

        private string currentID;
        private bool isVoucherForm;
        /// <summary>
        /// Setting true hides the local view and builds the server view, which then fills panel2.
        /// Setting false changes only the flag and leaves both views as they are.
        /// </summary>
        public bool IsVoucherForm
        {
            get { return isVoucherForm; }
            set 
            { 
                isVoucherForm = value;
                if (value)
                {
                    historyLocal.Visible = false;
                    // The new view copies the fields stored so far, so ChatID, CurrentID,
                    // ToUserID, DateCondition and IsHideMsgManager values set earlier carry over.
                    CreateHistoryServer();
                    HistoryServer.Visible = true;
                }

            }
        }

        private string chatID;
        /// <summary>
        /// The stored value is also what CreateHistoryServer and GetVoucherDocInfos read later.
        /// </summary>
        public string ChatID
        {
            get { return chatID; }
            set 
            { 
                chatID = value; 
                historyLocal.ChatID = value;

                if (HistoryServer != null)
                {
                    HistoryServer.ChatID = value;
                }
            }
        }

        public string ToUserName
        {
            get
            {
                return historyLocal.ToUserName;
            }
            set
            {
                historyLocal.ToUserName = value;
            }
        }
        

        /// <summary>
        /// Only the local view is updated here. The server view receives currentID once, when it is
        /// created.
        /// </summary>
        public string CurrentID
        {
            get { return currentID; }
            set 
            { 
                currentID = value;
                historyLocal.CurrentID = value;
            }
        }

        /// <summary>
        /// Stays null until IsVoucherForm is set to true, so every use below checks for null first.
        /// </summary>
        private HistoryControl HistoryServer;
        public bool IsFromServer = false;


        private string _dateCondition;
        public string DateCondition
        {
            get { return _dateCondition; }
            set 
            { 
                _dateCondition = value;
                historyLocal.DateCondition = value;

                if (HistoryServer != null)
                {
                    HistoryServer.DateCondition = value;
                }
            }
        }

        /// <summary>
        /// Start and end times are not stored. A server view created after this call does not get
        /// them.
        /// </summary>
        public void SetStartTime(DateTime startTime)
        {
            this.historyLocal.StartTime = startTime;
            if (this.HistoryServer != null)
            {
                this.HistoryServer.StartTime = startTime;
            }
        }

        public void SetEndTime(DateTime endTime)
        {
            this.historyLocal.EndTime = endTime;
            if (this.HistoryServer != null)
            {
                this.HistoryServer.EndTime = endTime;
            }
        }

        private List<string> _toUserID;
        public List<string> ToUserID
        {
            get { return _toUserID; }
            set 
            { 
                _toUserID = value;
                historyLocal.ToUserID = value;
                if (HistoryServer != null)
                {
                    HistoryServer.ToUserID = value;
                }
            }
        }

        private bool _isHideMsgManager = false;
        /// <summary>
        /// 是否隐藏消息管理器按钮
        /// </summary>
        public bool IsHideMsgManager
        {
            get { return _isHideMsgManager; }
            set 
            { 
                _isHideMsgManager = value;
                historyLocal.IsHideMsgManager = value;
            }
        }

        /// <summary>
        /// Reloads both views with their current settings. Call it after changing ChatID, dates or
        /// users.
        /// </summary>
        public void Initialization()
        {

            historyLocal.Initialization();

            if (HistoryServer != null)
            {
                HistoryServer.Initialization();
            }
        }

        public event EventHandler<EventArgs> DataFromChange;
        protected virtual void OnDataFromChange(object sender, EventArgs e)
        {
            if (DataFromChange != null)
            {
                DataFromChange(sender, e);
            }
        }


        /// <summary>
        /// Builds the server view to fill panel2 and copies the current settings into it.
        /// Subscribers to SeverControlCreateEnvet get the control before the find-button setting is
        /// applied and before it is added to panel2. IsFromSever = true tells the view to load from
        /// the server.
        /// </summary>
        private void CreateHistoryServer()
        {
            this.HistoryServer = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat.HistoryControl();
            this.HistoryServer.BackColor = System.Drawing.Color.White;
            this.HistoryServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoryServer.Location = new System.Drawing.Point(0, 0);
            this.HistoryServer.Margin = new System.Windows.Forms.Padding(0);
            this.HistoryServer.Name = "historyLocal";
            this.HistoryServer.Size = new System.Drawing.Size(509, 506);
            this.HistoryServer.ChatID = this.chatID;
            this.HistoryServer.CurrentID = currentID;
            this.HistoryServer.ToUserID = this._toUserID;
            this.HistoryServer.DateCondition = this._dateCondition;
            this.HistoryServer.TabIndex = 1;
            this.HistoryServer.IsHideMsgManager = _isHideMsgManager;
            this.HistoryServer.IsFromSever = true;
            this.HistoryServer.ShowMsgManager += new EventHandler<ShowMsgManagerEventArgs>(historyLocal_ShowMsgManager);
            if (SeverControlCreateEnvet != null)
            {
                HistrorySeverControlCreateEvent t = new HistrorySeverControlCreateEvent();
                t.control = this.HistoryServer;
                SeverControlCreateEnvet(this, t);
            }
            if (IsHideBtnFind)
            {
                HistoryServer.HideBtnFind();
            }
            this.panel2.Controls.Add(this.HistoryServer);
        }

        /// <summary>
        /// Requires the server view to exist, which means IsVoucherForm must already be true. The
        /// combo's binding is cleared first. An empty contract ID then returns null without a
        /// server call.
        /// </summary>
        public GroupInfoListContract GetVoucherDocInfosFromServer(VoucherInfoContract contract)
        {
            comboxVoucherItems.DataSource = null;
            if (string.IsNullOrEmpty(contract.ID)) return null;
            GroupInfoListContract li = UTUContext.Current.ClientEngine.GroupManager.GetGroupInfosFromSever(contract);
            // When the server returns groups, the first group's ID becomes the chat, and the
            // server view reloads. For example, groups [G1, G2] give ChatID = G1.
            if (li != null && li.GroupInfos != null && li.GroupInfos.Count > 0)
            {
                this.ChatID = li.GroupInfos[0].ID;
                HistoryServer.Initialization();
            }
            return li;
        }

        /// <summary>
        /// Fills the voucher combo once from the local voucher groups of the current chat. It does
        /// nothing on non-voucher forms or when the combo already has items.
        /// </summary>
        public void GetVoucherDocInfos()
        {
            if (!IsVoucherForm || (comboxVoucherItems.Items != null && comboxVoucherItems.Items.Count > 0))  return;
            // Detaching the handler first keeps the binding below from firing ChatID changes and
            // reloads while the data is set up.
            comboxVoucherItems.SelectedValueChanged -= new EventHandler(comboxVoucherItems_SelectedValueChanged); 
                ChatMsgOperation operation = new ChatMsgOperation();
                DataTable dt = operation.GetVoucherGroupItems(chatID);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                   
                    VoucherInfoContract voucherInfoContract;
                    foreach (DataRow row in dt.Rows)
                    {
                        voucherInfoContract = new VoucherInfoContract();
                        voucherInfoContract.ID = row["ID"] != null ? row["ID"].ToString() : string.Empty;
                        voucherInfoContract.DocType = row["DocType"] != null ? row["DocType"].ToString() : string.Empty;
                        voucherInfoContract.Code = row["Code"] != null ? row["Code"].ToString() : string.Empty;
                        voucherInfoContract.Name = row["Name"] != null ? row["Name"].ToString() : string.Empty;
                        voucherInfoContract.GouopID = new GroupIDContract();
                        voucherInfoContract.GouopID.DataSource = row["DataSource"] != null ? row["DataSource"].ToString() : string.Empty;
                        voucherInfoContract.GouopID.UID = row["UID"].ToString();
                        voucherInfoContract.GouopID.Name = row["DisplayName"] != null ? row["DisplayName"].ToString() : string.Empty;
                        voucherInfoContract.CmdLine = row["CmdLine"] != null ? row["CmdLine"].ToString() : string.Empty;
                        voucherInfoContract.SystemIdentifier = row["SystemIdentifier"] != null ? row["SystemIdentifier"].ToString() : string.Empty;
                    }
                    // Rows are shown by DisplayName and keyed by UID. The current chatID is
                    // preselected. The handler is reattached only when rows were found, so an
                    // empty result leaves selection changes unhandled.
                    this.comboxVoucherItems.DataSource = dt;
                    this.comboxVoucherItems.DisplayMember = "DisplayName";
                    this.comboxVoucherItems.ValueMember = "UID";
                    this.comboxVoucherItems.SelectedValue = chatID;
                    this.comboxVoucherItems.SelectedValueChanged += new EventHandler(comboxVoucherItems_SelectedValueChanged);
                }
            
        }

        /// <summary>
        /// Only string values are acted on. A selection switches the chat for both views and
        /// reloads them.
        /// </summary>
        private void comboxVoucherItems_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.comboxVoucherItems.SelectedValue != null && this.comboxVoucherItems.SelectedValue is string)
            {
                this.ChatID = this.comboxVoucherItems.SelectedValue.ToString();
                Initialization();
            }
        }

        /// <summary>
        /// Clears the messages shown in both views, when present.
        /// </summary>
        public void ClearMsg()
        {
            this.historyLocal.ClearMsg();
            if (this.HistoryServer != null)
            {
                this.HistoryServer.ClearMsg();
            }
        }

        /// <summary>
        /// The flag is remembered so that a server view created later also hides its find button.
        /// </summary>
        public void HideBtnFind()
        {
            this.historyLocal.HideBtnFind();
            if (this.HistoryServer != null)
            {
                this.HistoryServer.HideBtnFind();
            }
            IsHideBtnFind = true;
        }

        /// <summary>
        /// Deletes only the messages selected in the local view.
        /// </summary>
        public void DelMessage()
        {
            this.historyLocal.DelSelectedMegs();
        }
        

        /// <summary>
        /// Searches only the views that are currently visible. On a voucher form that is normally
        /// just the server view.
        /// </summary>
        public void FindMsg(int index, string SearchText)
        {
            if (historyLocal.Visible == true)
            {
                this.historyLocal.FindMsg(index, SearchText);
            }
            if (HistoryServer!=null)
            {
                if (HistoryServer.Visible == true)
                {
                    HistoryServer.FindMsg(index, SearchText);
                }
            }
        }

        /// <summary>
        /// Hides the voucher combo; its panel and the top panel keep their own visibility.
        /// </summary>
        public void HideVoucherItem()
        {
            this.comboxVoucherItems.Visible = false;

        }

        private bool IsHideBtnFind
        {
            get;set;
        }

        private void utuOptionSet1_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised for requests coming from either child view, with the child as the sender.
        /// </summary>
        public event EventHandler<ShowMsgManagerEventArgs> ShowMsgManager;
        protected virtual void OnShowMsgManager(object sender, ShowMsgManagerEventArgs e)
        {
            if (this.ShowMsgManager != null)
            {
                this.ShowMsgManager(sender, e);
            }
        }
    }



}
