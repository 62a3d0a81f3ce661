/*
 * Supplies fixed identity values for one portal action: the plugin AppID string, a Chinese display
 * title and an icon from embedded resources.
 */
namespace UFIDA.U8.Portal.ISD
{
    internal class ICCAction : ActionModel
    {
        public override string AppID
        {
            get{ return "ServiceDesktop.Plugins.ICC.ICCPlugin"; }
        }

        public override string Title
        {
            get{ return "在线客服";}
        }

        public override System.Drawing.Image Icon
        {
            get { return Properties.Resources.icon_iSD_onlinecustomer; }
        }
    }
}
