/*
 * Lets a user pick the people for a document discussion and, when voucher content is present, a
 * voucher template, then opens the discussion chat room. On load it asks the U8 helper for
 * templates and builds a ChooseControl. Its left tree lists a voucher-related people group, a
 * contacts group and all departments; its right tree starts with the current user. Searching swaps
 * the left tree's data for one result group, and an empty keyword restores the full list. OK
 * writes the chosen user IDs and the save flag back into the input contract before handing it to
 * the main form, while the record button shows past discussion in a DocRecordForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.UIControls.Choose;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.DocDiscussion
{
    public partial class DocDiscussionOptionForm : UTUFormBase
    {
        #region 字段&参数

        /// <summary>
        /// Right-tree starting content; AddChooser replaces it with a list holding only the current
        /// user when one exists.
        /// </summary>
        private List<PersonInfo> oldResult = new List<PersonInfo>();
        /// <summary>
        /// List the left tree currently shows after a search. It is compared by reference with
        /// deptInfos, so it starts as a separate empty list and the first empty-keyword search does
        /// reload the tree.
        /// </summary>
        private List<DeptInfo> searchResult = new List<DeptInfo>();
        /// <summary>
        /// Full left-tree source in a fixed order: voucher-related group at index 0, contacts at 1,
        /// then departments. ExpandRootNodes depends on index 0.
        /// </summary>
        private List<DeptInfo> deptInfos = new List<DeptInfo>();
        private ChooseControl chooseControl;
        private PublicGroupTreeStrategy left;
        private ResultTreeStrategy right;
        private bool enableEditOldResult;
        /// <summary>
        /// User IDs of voucher-related users without duplicates, filled by GetDocRelativePersons.
        /// AddChooser calls that method before it hands this same list to the left tree as its
        /// default checked nodes.
        /// </summary>
        private List<string> defaultUsers = new List<string>();

        #endregion

        #region 属性

        /// <summary>
        /// Voucher contract from the constructor. btnOK_Click overwrites its Users and
        /// IsSaveMessageToServer before passing it on.
        /// </summary>
        private VoucherInfoContract InputParam { get; set; }

        /// <summary>
        /// HeadDom and BodyDom decide on load whether templates are fetched: either one being
        /// non-empty is enough.
        /// </summary>
        [Browsable(false)]
        public string HeadDom { get; set; }

        [Browsable(false)]
        public string BodyDom { get; set; }

        #endregion

        #region 构造函数

        public DocDiscussionOptionForm(VoucherInfoContract inputParam)
        {
            InitializeComponent();
            InputParam = inputParam;
        }

        #endregion

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="owner"></param>
        public void ShowForm(IWin32Window owner)
        {
            StartPosition = FormStartPosition.CenterScreen;
            ShowOnTop();
        }

        #region 事件函数

        private void DocDiscussionOptionForm_Load(object sender, EventArgs e)
        {
            SubclassWindowEx(this.Handle, 2002, "window");
            // With no head or body content there is nothing to apply a template to, so the combo
            // is disabled instead.
            if (string.IsNullOrEmpty(HeadDom) == false
                || string.IsNullOrEmpty(BodyDom) == false)
            {
                GetVoucherTemplateContract templatesContract = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.U8Helper.GetVocherTemplates(
                    new U8CardNumContract()
                    {
                        CardNum = InputParam.DocType,
                        Token = InputParam.U8LoginToken
                    });
                // A null contract or an error message disables OK, so the discussion cannot start
                // without templates. A message box appears only when the server returned error
                // text.
                if (templatesContract != null)
                {
                    if (string.IsNullOrEmpty(templatesContract.ErrorMessage))
                    {
                        // Binds using the designer's DisplayMember "Name" and ValueMember "VTID".
                        cmbTemplate.DataSource = templatesContract.Templates;
                    }
                    else
                    {
                        btnOK.Enabled = false;
                        MessageBox.Show(templatesContract.ErrorMessage, "提示");
                    }
                }
                else
                {
                    btnOK.Enabled = false;
                }
            }
            else
            {
                cmbTemplate.Enabled = false;
            }

            {
                // When saving is already on, the checkbox is hidden and forced checked. The panel
                // then grows 20 pixels into the freed space: its bottom is at 395 and the checkbox
                // sits at 402.
                var isSaveMessage = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.GroupManager.GetIsSaveMessage();
                this.chkIsSaveMessage.Visible = !isSaveMessage;
                this.chkIsSaveMessage.Checked = isSaveMessage;
                AddChooser();
                if (isSaveMessage)
                {
                    pnlChoose.Height += 20;
                }
            }
        }

        private void AddChooser()
        {
            // Insertion order fixes the root order in the left tree; see deptInfos.
            deptInfos.Add(GetDocRelativePersons());
            deptInfos.Add(GetMyContactsGroup());
            deptInfos.AddRange(UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.UserManager.GetAllDeptAndUsers());
            var currentUser = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.User;
            if (currentUser != null)
            {
                // The current user is preselected, which is why OK needs more than one result.
                oldResult = new List<PersonInfo>() { currentUser };
            }

            left = new PublicGroupTreeStrategy(deptInfos);
            right = new ResultTreeStrategy(oldResult);
            left.AdditionalInfoForNode = InputParam.UserRoles;
            left.DefaultCheckedNodes = defaultUsers;

            // Online states are fetched once and shared by both trees.
            left.PersonStates = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.UserManager.GetOnlineState();
            right.PersonStates = left.PersonStates;
            enableEditOldResult = false;
            chooseControl = new ChooseControl(left, right, enableEditOldResult);
            chooseControl.NodesCountChanged += new EventHandler<Infragistics.Win.UltraWinTree.NodeEventArgs>(chooseControl_NodesCountChanged);
            pnlChoose.Controls.Add(chooseControl);
            chooseControl.Dock = DockStyle.Fill;
            chooseControl.Text = "已选择人员：";
            chooseControl.EmptyBoxText = "用户名称或用户编码";
            chooseControl.SearchBegin += new EventHandler<SearchKeywordEventArgs>(this.SearchPerson);

            // Expands only root 0, the voucher-related people group.
            chooseControl.ExpandRootNodes(new List<int>() { 0 });
        }


        private void chooseControl_NodesCountChanged(object sender, EventArgs e)
        {
            if (chooseControl != null && chooseControl.Result != null)
            {
                // Example: the current user alone gives a count of 1 and OK is disabled; adding
                // one colleague gives 2 and OK is enabled.
                btnOK.Enabled = chooseControl.Result.Count>1;//至少选择两个人才能发言，因为用户默认带入自己
            }
        }


        /// <summary>
        /// 搜索人员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchPerson(object sender, SearchKeywordEventArgs e)
        {
            // The reference check skips rebuilding the tree when it already shows the full list.
            if (string.IsNullOrEmpty(e.Keyword))
            {
                if (searchResult == deptInfos)
                {
                    return;
                }

                searchResult = deptInfos;
                left.ReSetDataSource(searchResult);
                return;
            }

            // Every search builds one "查询结果" group with a new GUID code. With no hits its Persons
            // is left at the DeptInfo default.
            var searchResultPersons = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.UserManager.GetSearchPeopleResult(e.Keyword);
            List<DeptInfo> results = new List<DeptInfo>();
            DeptInfo result = new DeptInfo();
            if (searchResultPersons != null && searchResultPersons.Count > 0)
            {
                result.Persons = searchResultPersons;
            }

            result.Dept = new DepartmentInfo()
            {
                Code = Guid.NewGuid().ToString(),
                Name = "查询结果"
            };
            results.Add(result);
            left.ReSetDataSource(results);
            searchResult = results;
        }

        /// <summary>
        /// Builds the voucher-related group. It returns the group empty when there are no users.
        /// Otherwise each user is looked up, unresolved ones are skipped, and repeats by UserId are
        /// dropped; for example, users a, b, a give two persons.
        /// </summary>
        private DeptInfo GetDocRelativePersons()
        {
            var result = new DeptInfo() 
            { 
                Dept = new DepartmentInfo()
                    {
                        Code = Guid.NewGuid().ToString(),
                        Name = "单据相关人员"
                    }
            };
            if (InputParam == null || InputParam.Users == null || InputParam.Users.Count == 0)
            {
                return result;
            }

            // Cleared, not appended, so a second call does not keep stale IDs.
            if (defaultUsers == null)
            {
                defaultUsers = new List<string>();
            }
            else
            {
                defaultUsers.Clear();
            }

            foreach (var user in InputParam.Users)
            {
                var userinfo = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.UserManager.GetUserinfo(user);
                if (userinfo != null && !defaultUsers.Contains(userinfo.UserId))
                {
                    defaultUsers.Add(userinfo.UserId);
                    result.Persons.Add(userinfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Flattens the people from every contact group into one group. Refresh loads each group's
        /// child nodes through the client engine, and non-person nodes are ignored. Nothing removes
        /// a person found in two groups, so that person is added twice.
        /// </summary>
        private DeptInfo GetMyContactsGroup()
        {
            var result = new DeptInfo()
            {
                Dept = new DepartmentInfo()
                {
                    Code = Guid.NewGuid().ToString(),
                    Name = "我的联系人"
                }
            };

            var contactGroup = new ContactGroup();
            var groups = contactGroup.GetGroups();
            foreach (var group in groups)
            {
                GroupNode groupNode = new GroupNode(group);
                groupNode.Refresh(UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine);
                if (groupNode.Nodes != null && groupNode.Nodes.Count > 0)
                {
                    foreach (var node in groupNode.Nodes)
                    {
                        if (node is PersonNode)
                        {
                            result.Persons.Add((node as PersonNode).Person);
                        }
                    }
                }
            }

            return result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //查看记录按钮
        private void btnViewDocMessage_Click(object sender, EventArgs e)
        {
            // With no history the message shows and this form stays open.
            var messageHistory = UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.GroupManager.GetGroupInfosFromSever(InputParam);
            if (messageHistory == null || messageHistory.GroupInfos == null || messageHistory.GroupInfos.Count == 0)
            {
                MessageBox.Show("此单据无讨论历史记录", "提醒", MessageBoxButtons.OK);
                return;
            }
            // If a record form for the same voucher is already open, it is brought forward and
            // this form closes, so a second one is not created. Only the first match is used.
            foreach (var frm in Application.OpenForms.OfType<DocRecordForm>().Select(openForm => openForm).Where(frm => frm.IsSameVoucher(InputParam)))
            {
                frm.ActivateOnTop();
                Close();
                return;
            }
            var docRecordForm = new DocRecordForm(messageHistory, InputParam) { StartPosition = FormStartPosition.CenterScreen };
            docRecordForm.Show();
            Close();
        }

        //确定
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When the content step fails, the form stays open and nothing is sent.
            if (GetDocHtmlContent() == false)
            {
                return;
            }

            var resultUsers = chooseControl.Result;

            //发到服务器上的Instance
            if (InputParam.Users == null)
            {
                InputParam.Users = new List<string>();
            }
            // Clearing replaces the incoming voucher users with the chosen list. Only PersonInfo
            // results contribute IDs, and the current user is included.
            InputParam.Users.Clear();

            if (resultUsers != null && resultUsers.Count > 0)
            {
                foreach (var user in resultUsers)
                {
                    var person = user as PersonInfo;
                    if (person != null)
                    {
                        InputParam.Users.Add(person.UserId);
                    }
                }
            }
            // Taken from the checkbox, which is forced checked when the server setting is on.
            InputParam.IsSaveMessageToServer = chkIsSaveMessage.Checked;
            UFIDA.U8.ECE.UTU.Client.UI.Base.UTUContext.Current.ClientEngine.MainForm.ShowVoucherChatRoom(InputParam);
            this.Close();
        }

        #endregion

        #region Disposed

        /// <summary>
        /// Releases designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
