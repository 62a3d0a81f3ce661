using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.U8Interop
{
    /// <summary>
    /// Receives the messages that the U8 client sends to the desktop's main window: a WM_COPYDATA
    /// whose text is the XML of a U8Message. The shell registers its form once; each message that
    /// reads as a U8Message is raised as AppMessageReceived. Windows only: nothing sends these
    /// messages elsewhere.
    /// </summary>
    public class U8Communicator : NativeWindow
    {
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        private static readonly U8Communicator _instance = new U8Communicator();

        public static U8Communicator Instance
        {
            get { return _instance; }
        }

        private U8Communicator()
        {
        }

        public event EventHandler<AppMessageReceivedEventArgs> AppMessageReceived;

        /// <summary>
        /// Listens to the form's window, now if it has one and again whenever it is re-created.
        /// </summary>
        public void Register(Form form)
        {
            form.HandleCreated += (sender, e) => AssignHandle(form.Handle);
            form.HandleDestroyed += (sender, e) => ReleaseHandle();
            if (form.IsHandleCreated)
                AssignHandle(form.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                CopyDataStruct data = (CopyDataStruct)Marshal.PtrToStructure(m.LParam, typeof(CopyDataStruct));
                OnMessage(Marshal.PtrToStringUni(data.lpData, data.cbData / 2).TrimEnd('\0'));
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        private void OnMessage(string text)
        {
            U8Message message = U8Message.Load(text);
            if (message == null)
            {
                Logger.Error("[U8Communicator] - OnMessage() - not a U8 message: " + text);
                return;
            }
            Logger.InfoFormat("[U8Communicator] - OnMessage() - menu {0} ({1}), sub-system {2}, user {3}", message.MenuID, message.MenuName, message.SubID, message.UserID);
            EventHandler<AppMessageReceivedEventArgs> handler = AppMessageReceived;
            if (handler != null)
                handler(this, new AppMessageReceivedEventArgs(text));
        }
    }
}
