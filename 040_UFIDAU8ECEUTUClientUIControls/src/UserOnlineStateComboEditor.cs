/*
 * Builds an Infragistics combo editor listing presence states as value items, each with a themed
 * icon. Each item's data value is the OnlineStateEnum and its text comes from TextResource.
 * InitOnlineState fills the list, applies a transparent editor appearance and a list border, and
 * may hide the text. SelectedOnlineState reads and sets the choice through the items' data values,
 * and ApplyResource refreshes the item texts. IsShowText must be set before InitOnlineState, since
 * the flag is read only there.
 */
using Infragistics.Win.UltraWinEditors;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using Infragistics.Win;
using System.Drawing;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using System.ComponentModel;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public class UserOnlineStateComboEditor : UltraComboEditor, IUTUResource
    {
        /// <summary>
        /// Per-instance list in the order Online, Busy, Leave, Offline. This order matches the icon
        /// order loaded into Images and the removal of index 3 in InitOnlineState.
        /// </summary>
        internal UTUContractTuple<OnlineStateEnum, string>[] UsersStatus = new UTUContractTuple<OnlineStateEnum, string>[]
        {
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Online, TextResource.Online),
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Busy, TextResource.Busy),
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Leave, TextResource.Away),
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Offline, TextResource.Offline),
        };

        /// <summary>
        /// Static, so each call to InitOnlineState on any instance reloads the images and replaces
        /// the array for all instances. Items already built keep the images they were given.
        /// </summary>
        private static Image[] Images;

        private bool _isShowText = true;

        public UserOnlineStateComboEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 绘制下拉项样式。
        /// </summary>
        /// <param name="showOffline">是否显示离线状态</param>
        public void InitOnlineState(bool showOffline)
        {
            // These settings go on the current Appearance object. Outside design mode that object
            // is replaced further down, so they last only in the designer.
            this.Appearance.ForeColor = Color.Transparent;
            this.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            if (!DesignMode)
            {
                Images = new Image[] { Theme.SetBackImage("img_OnLine.png"), Theme.SetBackImage("img_BeBusy.png"), Theme.SetBackImage("img_ToLeave.png"), Theme.SetBackImage("img_OffLine.png") };
                this.DropDownStyle = DropDownStyle.DropDownList;
                // Walks UsersStatus and Images in step, so item N gets icon N.
                int ImageIndex = 0;
                foreach (var status in UsersStatus)
                {
                    Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
                    appearance.BackColor = Color.Transparent;
                    appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    appearance.Image = Images[ImageIndex];
                    // DataValue is the enum and DisplayText the localized name;
                    // SelectedOnlineState and ApplyResource cast DataValue to OnlineStateEnum.
                    var item = new Infragistics.Win.ValueListItem(status.Item1,status.Item2);
                    item.Appearance = appearance;
                    ImageIndex++;
                    // Items are appended to whatever the list already holds, so the removal of
                    // index 3 below hits Offline only when the list started empty.
                    this.Items.Add(item);
                }
                {
                    Infragistics.Win.Appearance appearanceEditor = new Infragistics.Win.Appearance();
                    // Both branches set the same appearance values; they differ only in whether
                    // the Offline item at index 3 is removed.
                    if (!showOffline)
                    {
                        this.Items.RemoveAt(3);
                        appearanceEditor.TextHAlign = Infragistics.Win.HAlign.Left;
                        appearanceEditor.BackColor = Color.Transparent;
                        appearanceEditor.BorderColor = Color.Transparent;
                        this.BackColor = Color.Transparent;
                        this.Appearance = appearanceEditor;
                        this.DisplayStyle = EmbeddableElementDisplayStyle.StandardFill;
                        // The drop-down button is shown only while the mouse is over the editor.
                        this.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
                    }
                    else
                    {
                        appearanceEditor.TextHAlign = Infragistics.Win.HAlign.Left;
                        appearanceEditor.BackColor = Color.Transparent;
                        appearanceEditor.BorderColor = Color.Transparent;
                        this.Appearance = appearanceEditor;
                        this.BackColor = Color.Transparent;
                        this.DisplayStyle = EmbeddableElementDisplayStyle.StandardFill;
                        this.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
                    }
                    //下拉项样式修改
                    {
                        // Sets the border color drawn around the drop-down items.
                        Infragistics.Win.Appearance appearanceList = new Infragistics.Win.Appearance();
                        appearanceList.BorderColor = Color.FromArgb(171, 193, 222);
                        this.ItemAppearance = appearanceList;
                    }
                }
            }
            // The flag is read only here, so setting IsShowText after this call has no effect
            // until InitOnlineState runs again. A false value makes the text transparent while the
            // icons stay visible.
            if (!_isShowText)
            {
                this.Appearance.ForeColor = Color.Transparent;
            }
        }

        [Browsable(false)]
        public OnlineStateEnum SelectedOnlineState
        {
            get
            {
                // Nothing selected reads as Offline, including before InitOnlineState has filled
                // the list.
                if (this.SelectedItem == null)
                    return OnlineStateEnum.Offline;

                return (OnlineStateEnum)this.SelectedItem.DataValue;
            }
            set
            {
                // Linear search by data value. With no match, as for Offline when hidden, the
                // selection stays unchanged.
                foreach (var item in this.Items)
                {
                    OnlineStateEnum user = (OnlineStateEnum)item.DataValue;
                    if (user == value)
                    {
                        this.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public bool IsShowText
        {
            get
            {
                return _isShowText;
            }
            set
            {
                this._isShowText = value;
            }
        }

        private Image GetSeleteImage(OnlineStateEnum state)
        {
            switch (state)
            {
                case OnlineStateEnum.Busy: return Theme.SetBackImage("img_BeBusy.png");
                case OnlineStateEnum.Leave: return Theme.SetBackImage("img_ToLeave.png");
                case OnlineStateEnum.Offline: return Theme.SetBackImage("img_OffLine.png");
                default: return Theme.SetBackImage("img_OnLine.png");
            }
        }
        private HAlign _imageAlign=HAlign.Center;
        public HAlign ImageAlign
        {
            get { return _imageAlign; }
            set { _imageAlign = value; }
        }

        #region IUTUResource 成员

        public void ApplyResource(System.ComponentModel.ComponentResourceManager rm)
        {
            // Resets each item's text from TextResource by its state; the rm argument is not read.
            // Any state other than Busy, Leave or Offline gets the Online text.
            foreach (var item in this.Items)
            {
                switch((OnlineStateEnum)item.DataValue)
                {
                    case OnlineStateEnum.Busy: item.DisplayText = TextResource.Busy; break; 
                    case OnlineStateEnum.Leave: item.DisplayText = TextResource.Away; break; 
                    case OnlineStateEnum.Offline: item.DisplayText = TextResource.Offline; break;
                    default: item.DisplayText = TextResource.Online; break;
                }
                
            }
        }

        #endregion

        #region 代码生成
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here creates no container, so components stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {

        }
    }

}
