using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;

namespace ServiceDesktop.AccountManagement.Views
{
    /// <summary>
    /// The user's picture in the shell's UserInfoWorkspace: clicking it signs in, or, once a user
    /// is online, opens the profile (UUPersonInfo).
    /// </summary>
    public class UserInfoView : UserControl
    {
        private readonly PictureBox _picture;

        public UserInfoView()
        {
            _picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.StretchImage, Cursor = Cursors.Hand, Image = Properties.Resources.Header_pic };
            _picture.Click += OnPictureClick;
            Controls.Add(_picture);
            Size = new Size(48, 48);
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        [ServiceDependency]
        public IUserSelectService UserSelectService { get; set; }

        [ServiceDependency]
        public IAccountCacheService AccountCacheService { get; set; }

        /// <summary>
        /// Runs on the UI thread because it replaces the picture's image.
        /// </summary>
        [EventSubscription("UserStateChanged", Thread = ThreadOption.UserInterface)]
        public void OnUserStateChanged(object sender, UserStateChangedEventArgs e)
        {
            // A head picture is shown only for an online user. Offline, or a null user, gives null
            // here.
            byte[] head = e.NewState == UserState.Online && e.NewUser != null ? e.NewUser.HeadPic : null;
            // A null or empty head picture falls back to the default Header_pic.
            _picture.Image = head != null && head.Length > 0 ? Image.FromStream(new MemoryStream(head)) : Properties.Resources.Header_pic;
        }

        private void OnPictureClick(object sender, EventArgs e)
        {
            // A user who is not online gets the sign-in selection rather than the profile.
            if (UserSelectService.CurrentState != UserState.Online)
            {
                UserSelectService.SelectUser();
                return;
            }
            using (var form = new UUPersonInfo(WorkItem))
            {
                // A changed profile (and head picture) is kept for the next sign-in.
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                    AccountCacheService.Save(UserSelectService.CurrentUser);
                // The picture is taken from the dialog whatever its result, so it is refreshed
                // even when the profile was not saved.
                _picture.Image = form.imgHead;
            }
        }
    }
}
