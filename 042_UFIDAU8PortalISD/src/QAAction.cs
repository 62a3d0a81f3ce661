namespace UFIDA.U8.Portal.ISD
{
    internal class QAAction : ActionModel
    {
        public override string AppID
        {
            get { return "ServiceDesktop.Plugins.U8QA.U8QAPlugin"; }
        }

        public override string Title
        {
            get { return "提交问题"; }
        }

        public override System.Drawing.Image Icon
        {
            get { return Properties.Resources.icon_iSD_question; }
        }
    }
}
