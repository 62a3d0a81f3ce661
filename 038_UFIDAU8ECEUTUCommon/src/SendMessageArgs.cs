/*
 * Window-message payload made of two integer fields and an unmanaged pointer to the data.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common
{
    /// <summary>
    /// 窗口消息传值
    /// </summary>
    public struct SendMessageArgs
    {
        public int dwData;        
        public int cbData;        
        public IntPtr lpData;
    }
}
