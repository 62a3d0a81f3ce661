/*
 * Passes a contract between windows through the Win32 WM_COPYDATA message. SendMessage4API turns
 * the contract into Base64 text, copies it into unmanaged ANSI memory and points a copy-data
 * structure at it. It then sends that structure synchronously to the target window. GetFromMessage
 * reads the same structure from a received Message and rebuilds the contract, so both sides must
 * agree on the SendMessageArgs layout and on the Base64 text form.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using UFIDA.U8.ECE.UTU.Common.Contracts;


namespace UFIDA.U8.ECE.UTU.Common
{
    public static class APIMessageHelper
    {
        //以下经常被使用，所以设置为专门的变量
        public const int WM_COPYDATA = 0x004A;
        public const int WM_USER = 0x0400;

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, uint wParam, IntPtr lParam);

        /// <summary>
        /// SendMessage blocks until the target window has handled the message, so both unmanaged
        /// blocks are freed only after the receiver has read them. The return value is always 0,
        /// whatever the window answered.
        /// </summary>
        public static int SendMessage4API(IntPtr hWnd, UTU4APIContract msg)
        {
            SendMessageArgs SendDataArgument = new SendMessageArgs();
            string msgText = msg.SerializeToString(); //压缩方式

            SendDataArgument.dwData = 0;
            SendDataArgument.cbData = msgText.Length;
            SendDataArgument.lpData = Marshal.StringToHGlobalAnsi(msgText);
            //对象大小是变化的
            IntPtr lMemSendDataArgument = Marshal.AllocCoTaskMem(Marshal.SizeOf(SendDataArgument));
            Marshal.StructureToPtr(SendDataArgument, lMemSendDataArgument, true);
            SendMessage(hWnd, WM_COPYDATA, 0, lMemSendDataArgument);
            Marshal.FreeHGlobal(SendDataArgument.lpData);
            Marshal.FreeCoTaskMem(lMemSendDataArgument);

            return 0;
        }

        /// <summary>
        /// Returns null for any message other than WM_COPYDATA and for an empty payload. The bytes
        /// are decoded as ASCII, which holds for Base64 text.
        /// </summary>
        public static UTU4APIContract GetFromMessage(Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                SendMessageArgs SendDataArgument = new SendMessageArgs();
                SendDataArgument = (SendMessageArgs)Marshal.PtrToStructure(m.LParam, typeof(SendMessageArgs));
                string messageInfo = string.Empty;
                if (SendDataArgument.cbData > 0)
                {
                    byte[] CharArrays = new byte[SendDataArgument.cbData];
                    Marshal.Copy(SendDataArgument.lpData, CharArrays, 0, SendDataArgument.cbData);
                    messageInfo = System.Text.Encoding.ASCII.GetString(CharArrays);

                    return ContractBase.GetInstanceFromString<UTU4APIContract>(messageInfo);
                }
            }

            return null;
        }
    }
}
