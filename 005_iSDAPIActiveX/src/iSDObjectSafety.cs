/*
 * Reports COM object safety options to a scripting host through the IObjectSafety interface.
 * iSDObjectSafety holds one fixed flag set and returns it as both the supported and the enabled
 * options. The set call leaves that field unchanged, so derived classes such as iSDClient inherit
 * this constant answer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iSD.API.ActiveX
{
    /// <summary>
    /// OLE object safety choices for ActiveX/COM controls in HTML 
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ObjectSafetyOptions
    {
        INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001,
        INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002,
        INTERFACE_USES_DISPEX = 0x00000004,
        INTERFACE_USES_SECURITY_MANAGER = 0x00000008,
    }

    [ComVisible(true)]
    public class iSDObjectSafety : IObjectSafety
    {
        #region Fields
        /// <summary>
        /// The two bits combine as 0x1 | 0x2 = 3, which is the value both out parameters receive.
        /// </summary>
        private ObjectSafetyOptions m_options =
                        ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER |
                        ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA;
        #endregion
	
        #region Interface implementations
        public long GetInterfaceSafetyOptions(
            ref Guid iid,
            out int pdwSupportedOptions,
            out int pdwEnabledOptions)
        {
            pdwSupportedOptions = (int)m_options;
            pdwEnabledOptions = (int)m_options;
            // Returning 0 signals success, and the iid argument is never read, so every interface
            // gets the same answer.
            return 0;
        }

        public long SetInterfaceSafetyOptions(
            ref Guid iid,
            int dwOptionSetMask,
            int dwEnabledOptions)
        {
            // The requested mask and options are not stored, so later Get calls still report the
            // initial flags.
            return 0;
        }
        #endregion
    }

    /// <summary>
    /// Declares our ability to “do scripting”
    /// Activates OLE object safety
    /// </summary>
    [ComImport(), Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        #region Method declarations
        /// <summary>
        /// PreserveSig hands the returned value back as the raw result code rather than turning
        /// failures into exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        long GetInterfaceSafetyOptions(
            ref Guid iid,
            out int pdwSupportedOptions,
            out int pdwEnabledOptions);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        long SetInterfaceSafetyOptions(
            ref Guid iid,
            int dwOptionSetMask,
            int dwEnabledOptions);
        #endregion
    }
}
