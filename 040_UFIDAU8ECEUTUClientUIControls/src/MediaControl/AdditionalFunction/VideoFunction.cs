/*
 * Supplies a video panel for a chat form. GetAdditionalControl creates a VideoControl for the
 * stored destination user ID, docks it to fill, adds it to the base Container and returns that
 * Container.
 */
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.AdditionalFunction
{
    public class VideoFunction : UFIDA.U8.ECE.UTU.Client.UI.Base.Controls.AdditionalFunction
    {
        public VideoControl VideoControl;
        private string _destUserID;
        private bool _isActive;

        public VideoFunction(IChatForm chatForm, string title, string code, bool isActive, string destUserID)
            : base(chatForm, title, code)
        {
            _isActive = isActive;
            _destUserID = destUserID;
        }

        public override Panel GetAdditionalControl()
        {
            {
                // Each call puts the new control in the public VideoControl field, so outside code
                // sees the most recent one.
                VideoControl = new VideoControl(_destUserID);
                VideoControl.Dock = DockStyle.Fill;
                Container.Controls.Add(VideoControl);
            }
            return Container;
        }
    }
}
