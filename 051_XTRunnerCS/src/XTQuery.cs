/*
 * Loads a native DLL from the application's startup folder at run time, looks up three exported
 * functions by name, and calls them through delegates built from the stored function pointers.
 * LoadLib must succeed before the three call methods reach native code; before it, and after
 * FreeLib, they return -1 instead. FreeLib unloads the module and clears the handle, all pointers
 * and the loaded flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace XTRunner_CS
{
    public class XTQuery
    {
        private IntPtr hLibXTQuery = IntPtr.Zero;
        private IntPtr funcInitXTQuery = IntPtr.Zero;
        private IntPtr funcUninitXTQuery = IntPtr.Zero;
        private IntPtr funcQueryXTNetState = IntPtr.Zero;
        private bool libLoaded;

        public delegate int nativeInitXTQuery();
        public delegate int nativeUninitXTQuery();
        public delegate int nativeQueryXTNetstate();

        /// <summary>
        /// A zero address gives null here instead of reaching the marshaller; the call methods
        /// check their pointer first, so they never receive null.
        /// </summary>
        public static Delegate GetDelegateFromIntPtr(IntPtr address, Type t)
        {
            if (address == IntPtr.Zero)
                return null;

            return Marshal.GetDelegateForFunctionPointer(address, t);
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        public bool IsLibLoaded()
        {
            return this.libLoaded;
        }

        /// <summary>
        /// Returns false when the module cannot be loaded and throws when any of the three exports
        /// is missing, so libLoaded becomes true only when all three were found.
        /// </summary>
        public bool LoadLib()
        {
            // assert lib file is always stored in the exe dir
            string libFile = Application.StartupPath;
            libFile += @"\";
            libFile += "XTMsgPipe.dll";

            hLibXTQuery = LoadLibrary(libFile);
            if (hLibXTQuery == IntPtr.Zero)
                return false;

            funcInitXTQuery = GetProcAddress(hLibXTQuery, "InitXTQuery");
            funcUninitXTQuery = GetProcAddress(hLibXTQuery, "UninitXTQuery");
            funcQueryXTNetState = GetProcAddress(hLibXTQuery, "QueryXTNetstate");

            if (funcInitXTQuery == IntPtr.Zero || funcUninitXTQuery == IntPtr.Zero || funcQueryXTNetState == IntPtr.Zero)
                throw new Exception("Get func ptr error!");

            libLoaded = true;

            return true;
        }

        /// <summary>
        /// Can be called repeatedly or before LoadLib, because the handle check skips FreeLibrary
        /// when no module is held.
        /// </summary>
        public void FreeLib()
        {
            if (hLibXTQuery != IntPtr.Zero)
            {
                FreeLibrary(hLibXTQuery);
                hLibXTQuery = IntPtr.Zero;
            }

            // Zeroed pointers make the call methods return -1 rather than jump into an unloaded
            // module.
            funcInitXTQuery = IntPtr.Zero;
            funcUninitXTQuery = IntPtr.Zero;
            funcQueryXTNetState = IntPtr.Zero;

            libLoaded = false;
        }

        /// <summary>
        /// Returns -1 when no pointer is held; otherwise the native function's return value is
        /// passed through unchanged.
        /// </summary>
        public int InitXTQuery()
        {
            if (funcInitXTQuery == IntPtr.Zero)
                return -1;

            // A new delegate is built from the stored pointer on every call.
            nativeInitXTQuery func = (nativeInitXTQuery)GetDelegateFromIntPtr(funcInitXTQuery, typeof(nativeInitXTQuery));
            return func();
        }

        public int UninitXTQuery()
        {
            if (funcUninitXTQuery == IntPtr.Zero)
                return -1;

            nativeUninitXTQuery func = (nativeUninitXTQuery)GetDelegateFromIntPtr(funcUninitXTQuery, typeof(nativeUninitXTQuery));
            return func();
        }

        public int QueryXTNetstate()
        {
            if (funcQueryXTNetState == IntPtr.Zero)
                return -1;

            nativeQueryXTNetstate func = (nativeQueryXTNetstate)GetDelegateFromIntPtr(funcQueryXTNetState, typeof(nativeQueryXTNetstate));
            return func();
        }
    }
}
