/*
 * Supplies a remote-capture panel for a chat form and relays its closing. GetAdditionalControl
 * creates one RemoteCapturedControl for the destination user, keeps it in a public field, and adds
 * it to the base Container if it is not already there, moving onto the UI thread when needed. The
 * control's Closed event is passed through OnRemoteCaptureControlClosed to
 * RemoteCaptureControlClosed subscribers with the original sender.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.AdditionalFunction
{
    public class RemoteFunction : UFIDA.U8.ECE.UTU.Client.UI.Base.Controls.AdditionalFunction
    {
        public RemoteCapturedControl RemoteCapturedControl;
        private string _destUserID;
        private bool _isActive;

        public RemoteFunction(IChatForm chatForm, string title, string code,string destUserID)
            : base(chatForm, title, code)
        {
            _destUserID = destUserID;
        }

        /// <summary>
        /// 根据传过来的信息，实例化 远程
        /// </summary>
        /// <returns></returns>
        public override Panel GetAdditionalControl()
        {
            // The control is created once and reused, so the Closed handler is attached only once
            // however often this runs.
            if (RemoteCapturedControl == null)
            {
                RemoteCapturedControl = new RemoteCapturedControl(_destUserID);
                RemoteCapturedControl.Dock = DockStyle.Fill;
                RemoteCapturedControl.Closed += new EventHandler<EventArgs>(RemoteCapturedControl_Closed);
            }
            // This check keeps repeated calls from adding the same control to Container twice.
            if (!Container.Controls.Contains(RemoteCapturedControl))
            {
                // Container may be reached from a non-UI thread, and Invoke runs the add
                // synchronously on the thread that owns its handle.
                if (Container.InvokeRequired)
                {
                    Container.Invoke(new MethodInvoker(() =>
                    {
                        Container.Controls.Add(RemoteCapturedControl);
                    }));
                }
                else
                    Container.Controls.Add(RemoteCapturedControl);
            }
            return Container;
        }


        private void RemoteCapturedControl_Closed(object sender, EventArgs e)
        {
            this.OnRemoteCaptureControlClosed(sender, e);
        }
        #region 关闭远程控制
        public event EventHandler<EventArgs> RemoteCaptureControlClosed;
        /// <summary>
        /// Subscribers get the RemoteCapturedControl as sender, not this function.
        /// </summary>
        protected virtual void OnRemoteCaptureControlClosed(object sender, EventArgs e)
        {
            if (this.RemoteCaptureControlClosed != null)
                this.RemoteCaptureControlClosed(sender, e);
        }
        #endregion
    }
}
