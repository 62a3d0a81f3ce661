/*
 * Supplies an audio panel for a chat form. The constructor stores the destination user ID, and
 * GetAdditionalControl builds an AudioControl for that user, docks it to fill, adds it to the base
 * Container and returns that Container.
 */
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.AdditionalFunction
{
    public class AudioFunction : UFIDA.U8.ECE.UTU.Client.UI.Base.Controls.AdditionalFunction
    {
        private AudioControl _audioControl;
        private string _destUserID;
        private bool _isActive;

        public AudioFunction(IChatForm chatForm, string title, string code, bool isActive, string destUserID)
            : base(chatForm, title, code)
        {
            _isActive = isActive;
            _destUserID = destUserID;
        }
        /// <summary>
        /// 根据传过来的信息，实例化 语音
        /// </summary>
        /// <returns></returns>
        public override Panel GetAdditionalControl()
        {
                // The control is created on each call from the ID given at construction, and Fill
                // docking makes it take the whole Container panel the caller receives.
                _audioControl = new AudioControl(_destUserID);
                _audioControl.Dock = DockStyle.Fill;
                Container.Controls.Add(_audioControl);
            return Container;
        }
    }
}
