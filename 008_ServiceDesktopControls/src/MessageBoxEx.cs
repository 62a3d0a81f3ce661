/*
 * Shows text in a custom modal MessageBoxForm instead of the system message box. The public
 * overloads take text, caption and buttons, and each passes them to ShowCore with no owner, no
 * icon, the first default button and no options. ShowCore checks the enum arguments with two range
 * helpers and applies the interactive-session rules. It then builds the form, hands it the shared
 * skinImage and returns the result of its ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    public class MessageBoxEx
    {
        /// <summary>
        /// Shared by every call: the image held here when ShowCore runs is assigned to each new
        /// form, so setting it once affects all later boxes.
        /// </summary>
        public static Image skinImage;

        public static DialogResult Show( string text )
        {
            return MessageBoxEx.ShowCore(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0, false);
        }
        
        public static DialogResult Show( string text, string caption )
        {
            return MessageBoxEx.ShowCore(null, text, caption, MessageBoxButtons.OK,MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions) 0, false);
        }
        
        public static DialogResult Show( string text, string caption, MessageBoxButtons buttons )
        {
            return MessageBoxEx.ShowCore((IWin32Window) null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions) 0, false);
        }

        /// <summary>
        /// Inclusive range check on the numeric value alone; with bounds 0 and 5, a value of 5
        /// passes and 6 fails.
        /// </summary>
        private static bool IsEnumValid( Enum enumValue, int value, int minValue, int maxValue )
        {
            if (value < minValue)
                return false;
            return value <= maxValue;
        }
        
        /// <summary>
        /// Accepts a value only if its low numBitsToShift bits are zero and the shifted-down value
        /// lies in the inclusive range. With a shift of 4, 0x30 becomes 3 and passes a 0–4 range,
        /// while 0x31 also becomes 3 but shifts back to 0x30 and fails.
        /// </summary>
        private static bool IsEnumWithinShiftedRange( Enum enumValue, int numBitsToShift, int minValAfterShift, int maxValAfterShift )
        {
            int val = Convert.ToInt32(enumValue, System.Globalization.CultureInfo.InvariantCulture);
            int num = val >> numBitsToShift;
            if (((num << numBitsToShift) != val))
                return false;
            if (num < minValAfterShift)
                return false;
            return num <= maxValAfterShift;
        }

        private static DialogResult ShowCore( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, bool showHelp )
        {
            // The three checks accept button sets 0 to 5, icons as multiples of 16 from 0 to 64,
            // and default buttons as multiples of 256 from 0 to 512.
            if (!MessageBoxEx.IsEnumValid((Enum) buttons,(int) buttons, 0, 5))
                throw new InvalidEnumArgumentException("buttons", (int) buttons, typeof (MessageBoxButtons));
            if (!MessageBoxEx.IsEnumWithinShiftedRange((Enum) icon, 4, 0, 4))
                throw new InvalidEnumArgumentException("icon", (int) icon, typeof (MessageBoxIcon));
            if (!MessageBoxEx.IsEnumWithinShiftedRange((Enum)defaultButton, 8, 0, 2))
                throw new InvalidEnumArgumentException("defaultButton", (int) defaultButton, typeof (DialogResult));
            // Without a desktop a modal form cannot be shown unless a service or default-desktop
            // option is set. Mono reports UserInteractive as false even on a desktop, so there the
            // form's own ShowDialog decides.
            if (!SystemInformation.UserInteractive && Type.GetType("Mono.Runtime") == null && (options & (MessageBoxOptions.ServiceNotification | MessageBoxOptions.DefaultDesktopOnly)) == (MessageBoxOptions)0)
                throw new InvalidOperationException("CantShowModalOnNonInteractive");
            // An owner window may not be combined with the service-notification or default-desktop
            // options; the public overloads pass a null owner and zero options, so this never
            // throws through them.
            if (owner != null && (options & (MessageBoxOptions.ServiceNotification | MessageBoxOptions.DefaultDesktopOnly)) != (MessageBoxOptions)0)
                throw new ArgumentException("CantShowMBServiceWithOwner", "options");

            DialogResult dialogResult;
            try
            {
                // A new form is built for each call, and the result is the DialogResult the form
                // holds when ShowDialog(owner) returns.
                MessageBoxForm msgBoxInternalForm = new MessageBoxForm(text, buttons, caption);
                msgBoxInternalForm.skinImage = MessageBoxEx.skinImage;
                dialogResult = msgBoxInternalForm.ShowDialog(owner);
                msgBoxInternalForm = null;
            }
            finally
            {
            }
            return dialogResult;
        }
    }
}
