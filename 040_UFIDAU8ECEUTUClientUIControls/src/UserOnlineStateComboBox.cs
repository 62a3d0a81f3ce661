/*
 * Shows user presence states (online, busy, away, offline) in an owner-drawn drop-down list, each
 * with an icon and localized text. InitOnlineState binds the shared UsersStatus array, optionally
 * without its last entry, and turns on owner drawing. Painting then looks up text and icon by list
 * position in UsersStatus and Images. SelectedOnlineState converts between the selected tuple and
 * the enum.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUResources;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public class UserOnlineStateComboBox : ComboBox
    {
        /// <summary>
        /// Order matters: positions must match Images, and Offline must stay last because
        /// InitOnlineState hides it by removing index 3.
        /// </summary>
        internal static readonly UTUContractTuple<OnlineStateEnum, string>[] UsersStatus = new UTUContractTuple<OnlineStateEnum, string>[]
        {
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Online, TextResource.Online),
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Busy, TextResource.Busy),
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Leave, TextResource.Away),
            new UTUContractTuple<OnlineStateEnum, string>(OnlineStateEnum.Offline, TextResource.Offline),
        };

        /// <summary>
        /// Same order as UsersStatus; drawing reads both arrays with one shared index.
        /// </summary>
        private static Image[] Images = new Image[] { UTUResource.img_OnLine, UTUResource.img_BeBusy, UTUResource.img_ToLeave, UTUResource.img_OffLine };

        private const int WM_PAINT = 0x000F;

        public UserOnlineStateComboBox()
        {
        }

        /// <summary>
        /// 绘制下拉项样式。
        /// </summary>
        /// <param name="showOffline">是否显示离线状态</param>
        public void InitOnlineState(bool showOffline)
        {
            // In the designer nothing is bound or owner-drawn, so the control shows as a plain
            // empty list.
            if (!DesignMode)
            {
                this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                this.DropDownStyle = ComboBoxStyle.DropDownList;
                // Each call adds another DrawItem subscription, so the handler runs once for every
                // call made.
                this.DrawItem += new DrawItemEventHandler(UserOnlineStateComboBox_DrawItem);

                if (!showOffline)
                {
                    var items = UsersStatus.ToList();
                    // Dropping the last entry leaves a prefix of UsersStatus, so list positions
                    // still line up with UsersStatus and Images when drawing.
                    items.RemoveAt(3);
                    this.DataSource = items.ToArray();
                }
                else
                {
                    this.DataSource = UsersStatus;
                }
            }
            
        }

        [Browsable(false)]
        public OnlineStateEnum SelectedOnlineState
        {
            get 
            { 
                // With nothing selected, the state reads as Offline.
                if(this.SelectedItem == null)
                    return OnlineStateEnum.Offline;

                return ((UTUContractTuple<OnlineStateEnum, string>)SelectedItem).Item1;
            }
            set
            {
                // Searches the current items for a matching state. If none matches, such as
                // Offline after it was hidden, the selection is left as it was.
                foreach (var item in this.Items)
                {
                    var user = item as UTUContractTuple<OnlineStateEnum, string>;
                    if (user != null && user.Item1 == value)
                    {
                        this.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints so the box reflects the focus change; the same holds on losing focus.
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Brush brush = new SolidBrush(this.BackColor);
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(194, 217, 247)), e.ClipRectangle);
            int index = this.SelectedIndex;
            if (index >= 0)
            {
                // The selected index picks both the icon and the text. The text starts at x equal
                // to twice the image width, e.g. 32 pixels for a 16-pixel icon, which leaves a gap
                // of one icon width after the icon.
                Image img = UserOnlineStateComboBox.Images[index];
                e.Graphics.DrawString(UsersStatus[index].Item2, this.Font, Brushes.Black, new Point(img.Width * 2, e.ClipRectangle.Y + 2));
                e.Graphics.DrawImage(img, new Point(e.ClipRectangle.X, e.ClipRectangle.Y + 2));
            }
            brush.Dispose();
        }

        private void UserOnlineStateComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            Image image = UserOnlineStateComboBox.Images[e.Index];
            // Every item is first painted on the light blue background. Items without the Focus
            // state are then painted over in the control's own colors, so only the highlighted
            // item keeps the blue.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(194, 217, 247)), e.Bounds);
            e.Graphics.DrawString(UsersStatus[e.Index].Item2, this.Font, Brushes.Black, new Point(image.Width * 2, e.Bounds.Y));
            e.Graphics.DrawImage(image, new Point(e.Bounds.X, e.Bounds.Y));
            
            // SystemBrushes.FromSystemColor requires BackColor and ForeColor to be system colors,
            // such as the default Window and WindowText.
            if ((e.State & DrawItemState.Focus) == 0)
            {
                //进入下拉操作时绘制的样式
                e.Graphics.FillRectangle(SystemBrushes.FromSystemColor(this.BackColor), e.Bounds);
                e.Graphics.DrawString(UsersStatus[e.Index].Item2, this.Font, SystemBrushes.FromSystemColor(this.ForeColor), new Point(image.Width * 2, e.Bounds.Y));
                e.Graphics.DrawImage(image, new Point(e.Bounds.X, e.Bounds.Y));
            }
        }

    }
}
