namespace UFIDA.U8.Portal.ISD
{
    internal class MsgBoxAction : ActionModel
    {
        public override string AppID
        {
            get { return "ServiceDesktop.Plugins.MsgBox.MsgBoxPlugin"; }
        }

        public override string Title
        {
            get { return "消息盒子"; }
        }

        public override System.Drawing.Image Icon
        {
            get { return Properties.Resources.icon_iSD_message; }
        }
    }
}
