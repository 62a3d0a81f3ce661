/*
 * Declares a value type laid out like the Win32 COPYDATASTRUCT, marshaling its string payload as
 * an ANSI pointer.
 */
using System;
using System.Runtime.InteropServices;

    namespace ServiceDesktop.Plugins.SPQ
    {
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }
