using System.Drawing;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.UTUResources
{
    /// <summary>The pictures of the online states and of the "add group" command, from the theme.</summary>
    public static class UTUResource
    {
        public static Bitmap img_OnLine
        {
            get { return Theme.SetBackImage("img_OnLine.png"); }
        }

        public static Bitmap img_OffLine
        {
            get { return Theme.SetBackImage("img_OffLine.png"); }
        }

        public static Bitmap img_BeBusy
        {
            get { return Theme.SetBackImage("img_BeBusy.png"); }
        }

        public static Bitmap img_ToLeave
        {
            get { return Theme.SetBackImage("img_ToLeave.png"); }
        }

        public static Bitmap img_addGroup
        {
            get { return Theme.SetBackImage("img_addGroup.png"); }
        }
    }
}
