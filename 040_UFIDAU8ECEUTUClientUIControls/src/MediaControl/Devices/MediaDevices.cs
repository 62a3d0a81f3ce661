using System;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl
{
    // Plain device stand-ins: the chat client's audio, video and remote-desktop panels sit on a
    // media stack (microphone, camera, desktop capture and their streaming) that is not part of
    // this code. Each panel shows whom the session is with and has the button that ends it; the
    // request, accept, refuse and end of a session go through MultimediaManager as the code
    // around them does.

    /// <summary>The panel of a voice call with the other user; Hang up ends it.</summary>
    public class AudioControl : Panel
    {
        public AudioControl(string destUserID)
        {
            DestUserID = destUserID;
            MediaPanel.Fill(this, "🎤 " + destUserID, "挂断", (sender, e) => UTUContext.Current.ClientEngine.MultimediaManager.Disconnect(destUserID, UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager.UTUMultimediaDeviceType.Microphone));
        }

        public string DestUserID { get; private set; }
    }

    /// <summary>The panel of a video call; Hang up raises Disconnected, the picture area FullScreen.</summary>
    public class VideoControl : Panel
    {
        public VideoControl(string destUserID)
        {
            DestUserID = destUserID;
            Label picture = MediaPanel.Fill(this, "📷 " + destUserID, "挂断", (sender, e) => OnEvent(Disconnected));
            picture.DoubleClick += (sender, e) => OnEvent(FullScreen);
        }

        public event EventHandler<EventArgs> Disconnected;

        public event EventHandler<EventArgs> FullScreen;

        public string DestUserID { get; private set; }

        /// <summary>Whether the picture is being received.</summary>
        public bool IsConnected { get; private set; }

        public void BeginConnect()
        {
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        private void OnEvent(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The panel of the user's desktop being watched by the other user; Stop raises Closed.</summary>
    public class RemoteCapturedControl : Panel
    {
        public RemoteCapturedControl(string destUserID)
        {
            DestUserID = destUserID;
            MediaPanel.Fill(this, "🖥 " + destUserID, "停止", (sender, e) =>
            {
                if (Closed != null)
                {
                    Closed(this, EventArgs.Empty);
                }
            });
        }

        public event EventHandler<EventArgs> Closed;

        public string DestUserID { get; private set; }
    }

    /// <summary>The window that shows the other user's desktop while assisting them.</summary>
    public class RemoteAssistance : UTUFormBase
    {
        public RemoteAssistance(string destUserID)
        {
            DestUserID = destUserID;
            Size = new Size(640, 480);
            Text = destUserID;
            MediaPanel.Fill(this, "🖥 " + destUserID, "关闭", (sender, e) => Close());
        }

        public string DestUserID { get; private set; }
    }

    internal static class MediaPanel
    {
        /// <summary>Puts the caption and the button on the control; the caption label.</summary>
        public static Label Fill(Control control, string caption, string buttonText, EventHandler click)
        {
            Label label = new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Black, ForeColor = Color.White };
            Button button = new Button { Text = buttonText, Dock = DockStyle.Bottom };
            button.Click += click;
            control.Controls.Add(label);
            control.Controls.Add(button);
            return label;
        }
    }
}
